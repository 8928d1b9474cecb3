/*
 * Shuffles a list in place by Fisher–Yates, swapping each position n, working back from the end,
 * with a random index from 0 to n.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class UsefulExtensions
{
	public static void Shuffle<T>(this IList<T> list)  
	{  
		int n = list.Count;  
		while (n > 1) {  
			n--;  
			int k = UnityEngine.Random.Range(0,n+1);
			T value = list[k];  
			list[k] = list[n];  
			list[n] = value;  
		}  
	}
}
