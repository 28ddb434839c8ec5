/*
 * Sale quality grades, valued from Poor (0) to Awesome (3) in declaration order.
 */
using UnityEngine;
public enum LimitedTimeSaleQualityType
{
	Poor,
	Average,
	Great,
	Awesome
}
