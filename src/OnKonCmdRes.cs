/*
 * Callback signature taking a boolean result and a Hashtable of returned values.
 */
using System.Collections;
public delegate void OnKonCmdRes(bool res, Hashtable ht);
