/*
 * Builds a random medium formula with A and B in 1 to 30 and a coin flip between addition and
 * subtraction. The wrong answer is offset from Result by -6 to 5, never 0.
 */
using UnityEngine;
using Model.Formula;
using Random = UnityEngine.Random;

namespace Model.RightWrongGame
{
    /// <summary>
    /// Will generat ANY formula (not contextual)
    /// </summary>
    public class RightWrongMediumStrategy : IGameStrategy
    {
       

        public IFormula CalculateRandomFormula()
        {
            var formula = new MediumFormula();
            formula.A = Random.Range(MediumFormula.A_MIN, MediumFormula.A_MAX) + MediumFormula.A_OFFSET;
            // B is drawn with A's bounds; the A and B constants hold the same values, so the range
            // is still 1 to 30.
            formula.B = Random.Range(MediumFormula.A_MIN, MediumFormula.A_MAX) + MediumFormula.B_OFFSET;

            var addition = Random.Range(0, 2) == 1;
            if (addition)
                formula.OperatorAB = OperatorType.Addition;
            else
                formula.OperatorAB = OperatorType.Subtraction;

            int offset = 0;
            while (offset == 0)
            {
                // For example, A = 20 and B = 25 with subtraction give Result -5, and an offset of
                // 4 makes BadResult -1.
                offset = Random.Range(-6, 6);
            }

           
            formula.BadResult = formula.Result + offset;

            return formula;
       
        }

       
    }
}
