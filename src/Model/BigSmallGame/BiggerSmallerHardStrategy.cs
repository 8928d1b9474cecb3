/*
 * Level 3 strategy: A and B are drawn from 1 to 10 and C from 1 to 20. With even odds it chooses
 * division or multiplication between A and B, and addition or subtraction between B and C. The
 * view model then rejects Level3 divisions that are not exact.
 */
using UnityEngine;
using Formula = Model.Formula;
namespace Model.BigSmallGame
{
	public class BiggerSmallerHardStrategy : Formula.IGameStrategy
	{
		public Formula.IFormula CalculateRandomFormula()
		{
			var formula = new HardFormula();
			formula.A = UnityEngine.Random.Range(0,10) + 1;
			formula.B = UnityEngine.Random.Range(0,10) + 1;
			formula.C = UnityEngine.Random.Range(0,20) + 1;
			
			var usesDivision = UnityEngine.Random.Range(0,2) == 1;
			var usesAddition = UnityEngine.Random.Range(0,2) == 1;
			
			if (usesDivision)
			{
				formula.OperatorAB = Formula.OperatorType.Division;
			}
			else
			{
				formula.OperatorAB = Formula.OperatorType.Multiplication;
			}
			
			if (usesAddition)
			{
				formula.OperatorBC = Formula.OperatorType.Addition;
			}
			else
			{
				formula.OperatorBC = Formula.OperatorType.Subtraction;
			}
			
			return formula;
		}
	}
}
