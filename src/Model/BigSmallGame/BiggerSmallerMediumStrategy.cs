/*
 * Level 2 strategy: two random integers from 1 to 20, joined by addition or subtraction chosen
 * with even odds by Random.Range(0,2).
 */
using UnityEngine;
using System;

using Formula = Model.Formula;

namespace Model.BigSmallGame
{
	public class BiggerSmallerMediumStrategy : Formula.IGameStrategy
	{
		public Formula.IFormula CalculateRandomFormula()
		{
			var formula = new MediumFormula();
			formula.A = UnityEngine.Random.Range(0, 20) + 1;
			formula.B = UnityEngine.Random.Range(0, 20) + 1;
			
			
			var useAddition = (UnityEngine.Random.Range(0,2) == 1) ? true : false;
			
			if (useAddition)
			{
				formula.OperatorAB = Formula.OperatorType.Addition;
			}
			else
			{
				formula.OperatorAB = Formula.OperatorType.Subtraction;
			}
			
			return formula;
		}
		
	}
}
