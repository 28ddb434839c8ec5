/*
 * Limited-time sale kinds; Shop is the only member, with value 0.
 */
using UnityEngine;
public enum LimitedTimeSaleType
{
	Shop
}
