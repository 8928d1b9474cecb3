/*
 * Builds a random easy addition formula with both numbers in 1 to 30 and a wrong answer a few
 * units from the true sum.
 */
using UnityEngine;
using Model.Formula;

namespace Model.RightWrongGame
{
    /// <summary>
    /// Will generat ANY formula (not contextual)
    /// </summary>
    public class RightWrongEasyStrategy : IGameStrategy
    {

        public IFormula CalculateRandomFormula()
        {
            var formula = new EasyFormula();
            formula.A = Random.Range(EasyFormula.A_MIN, EasyFormula.A_MAX) + EasyFormula.A_OFFSET;
            formula.B = Random.Range(EasyFormula.A_MIN, EasyFormula.A_MAX) + EasyFormula.B_OFFSET;

            formula.OperatorAB = OperatorType.Addition;
            // Replaces the B drawn above with a fresh draw over the same 1 to 30 range.
            formula.B = Random.Range(0, 30) + 1;

            

            int offset = 0;
            while (offset == 0)
            {
                // The int overload excludes 6, so offset runs from -6 to 5 and the loop rerolls 0;
                // Result 19 with offset -3 gives BadResult 16.
                offset = Random.Range(-6, 6);
            }

           
            formula.BadResult = formula.Result + offset;

            return formula;
       
        }

       


       
    }
}
