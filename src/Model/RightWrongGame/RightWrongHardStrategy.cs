/*
 * Builds a random hard formula with A and B in 1 to 10, C in 1 to 30, a coin flip for each
 * operator, and a wrong answer a few units from Result. RightWrongGame calls it again whenever
 * IsDivisionSatisfactory rejects the division.
 */
using UnityEngine;
using Model.Formula;

namespace Model.RightWrongGame
{
    /// <summary>
    /// Will generat ANY formula (not contextual)
    /// </summary>
    public class RightWrongHardStrategy : IGameStrategy
    {

        public IFormula CalculateRandomFormula()
        {
            var formula = new HardFormula();

            formula.A = Random.Range(HardFormula.A_MIN, HardFormula.A_MAX) + HardFormula.A_OFFSET;
            // Adding B_OFFSET keeps B at 1 or more, so Result below never divides by zero.
            formula.B = Random.Range(HardFormula.B_MIN, HardFormula.B_MAX) + HardFormula.B_OFFSET;
            formula.C = Random.Range(HardFormula.C_MIN, HardFormula.C_MAX) + HardFormula.C_OFFSET;

            // Random.Range(0, 2) yields 0 or 1, so each operator is picked with equal odds.
            var operatorAB = Random.Range(0, 2) == 1;
            var operatorBC = Random.Range(0, 2) == 1;

            if (operatorAB)
                formula.OperatorAB = OperatorType.Division;
            else
                formula.OperatorAB = OperatorType.Multiplication;

            if (operatorBC)
                formula.OperatorBC = OperatorType.Addition;
            else
                formula.OperatorBC = OperatorType.Subtraction;

            

            int offset = 0;
            while (offset == 0)
            {
                // The offset runs from -6 to 5 and is never 0, because the upper bound is excluded
                // and 0 is rerolled.
                offset = Random.Range(-6, 6);
            }

           
            // Result already carries the integer division truncation, so BadResult is measured
            // from that truncated value.
            formula.BadResult = formula.Result + offset;

            return formula;
        }
    }
}
