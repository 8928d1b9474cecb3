/*
 * Level 1 strategy: each formula adds two random integers from 1 to 20, because the integer Range
 * returns 0 to 19.
 */
using UnityEngine;
using System;
using Formula = Model.Formula;

namespace Model.BigSmallGame
{
	public class BiggerSmallerEasyStrategy : Formula.IGameStrategy
	{
		public Formula.IFormula CalculateRandomFormula()
		{
			var formula = new EasyFormula
			{
				A = UnityEngine.Random.Range(0,20) + 1,
				B = UnityEngine.Random.Range(0,20) + 1,
				OperatorAB  = Formula.OperatorType.Addition
			};
			
			return formula;
		}
	
	}
}
