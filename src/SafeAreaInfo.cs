/*
 * Serializable struct, copied on assignment, holding an index, Min, Max, two flags and Value.
 */
using UnityEngine;


[System.Serializable]
public struct SafeAreaInfo 
{
	public int idx;
	public int Min;
	public int Max;
	public bool IsCreateFuel;
	public bool IsCreateCloud;
	public int Value;
}
