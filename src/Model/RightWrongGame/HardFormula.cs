/*
 * Three-number formula of the form (A op B) op C for the hardest level. The first operator is
 * division or multiplication and the second is addition or subtraction, and the setters reject
 * values or operators outside those rules. Result works strictly left to right, and
 * CorrectFormula, BadFormula and ToString show the equation with Result or the stored BadResult.
 * IsDivisionSatisfactory lets RightWrongGame discard random divisions that would not give a whole
 * quotient above one.
 */
using Model.Formula;

namespace Model.RightWrongGame
{
    /// <summary>
    /// A 3 number formula
    /// </summary>
    public class HardFormula : I3VariableFormula
    {
        /// <summary>
        /// RightWrongHardStrategy draws each value as Random.Range(MIN, MAX) + OFFSET, so A and B
        /// land in 1 to 10 and C in 1 to 30, never 0.
        /// </summary>
        public const int A_MIN = 0;
        public const int A_MAX = 10;
        public const int A_OFFSET = 1;

        public const int B_MIN = 0;
        public const int B_MAX = 10;
        public const int B_OFFSET = 1;

        public const int C_MIN = 0;
        public const int C_MAX = 30;
        public const int C_OFFSET = 1;

        private int _A;
        private int _B;
        private int _C;

        private OperatorType _OpearatorAB;
        private OperatorType _OpearatorBC;

        public int A
        {
            get { return _A; }
            set
            {
                if (value < 0 || value > A_MAX)
                    throw new InvalidFormulaVariableValueException();

                _A = value;
            }
        }

        public int B
        {
            get { return _B; }
            set
            {
                // The check admits 0, and a B of 0 combined with division makes Result throw
                // DivideByZeroException.
                if (value < 0 || value > B_MAX)
                    throw new InvalidFormulaVariableValueException();

                _B = value;
            }
        }

        public int C
        {
            get { return _C; }
            set
            {
                if (value < 0 || value > C_MAX)
                    throw new InvalidFormulaVariableValueException();

                _C = value;
            }
        }

        public OperatorType OperatorAB
        {
            get { return _OpearatorAB; }
            set
            {
                // Only division or multiplication may join A and B; addition and subtraction
                // belong to OperatorBC.
                if (value != OperatorType.Division && value != OperatorType.Multiplication)
                    throw new InvalidFormulaOperatorTypeException();

                _OpearatorAB = value;
            }
        }

        public OperatorType OperatorBC
        {
            get { return _OpearatorBC; }
            set
            {
                if (value != OperatorType.Addition && value != OperatorType.Subtraction)
                    throw new InvalidFormulaOperatorTypeException();

                _OpearatorBC = value;
            }
        }

        /// <summary>
        /// Computes the A and B pair first, then applies C to that value. For example, A = 8, B =
        /// 2, division, subtraction and C = 5 give 8 / 2 = 4, then 4 - 5 = -1.
        /// </summary>
        public float Result
        {
            get
            {
                float resultAB = 0;
                switch (OperatorAB)
                {
                    case OperatorType.Division:
                        // Both operands are int, so this is integer division before the result
                        // widens to float: 7 / 2 stores 3, not 3.5.
                        resultAB = A / B;
                        break;
                    case OperatorType.Multiplication:
                        resultAB = A * B;
                        break;
                    default:
                        throw new InvalidFormulaOperatorTypeException();
                }

                var resultBC = resultAB;
                switch (OperatorBC)
                {
                    case OperatorType.Addition:
                        resultBC += C;
                        break;
                    case OperatorType.Subtraction:
                        resultBC -= C;
                        break;
                    default:
                        throw new InvalidFormulaOperatorTypeException();
                }

                return resultBC;
            }
        }

        public float BadResult { get; set; }

        public string CorrectFormula
        {
            get
            {
                return string.Format("{0} {1} {2} {3} {4} = {5}", A, OperatorAB.ToShortString(), B, OperatorBC.ToShortString(), C, Result);
            }
        }

        public string BadFormula
        {
            get
            {
                return string.Format("{0} {1} {2} {3} {4} = {5}", A, OperatorAB.ToShortString(), B, OperatorBC.ToShortString(), C,BadResult);
            }
        }
        /// <summary>
        /// Produces the same text as CorrectFormula.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4} = {5}", A, OperatorAB.ToShortString(), B, OperatorBC.ToShortString(), C, Result);
        }

        /// <summary>
        /// If the first and second number are divided the result must be divisible, equal or less than the denominator
        /// </summary>
        /// <returns></returns>
        public bool IsDivisionSatisfactory()
        {
            // Only division is tested, and any multiplication passes. The checks run left to right
            // and stop at the first true one, so with B = 0 the A < B test is false and the
            // remainder test then throws DivideByZeroException.
            if (OperatorAB == OperatorType.Division)
            {
                // 3 / 4 fails on A < B, 6 / 4 on its remainder and 3 / 3 on equality, while 8 / 2
                // passes; so every accepted division yields a whole quotient of at least 2.
                if (IsDenominatorGreaterThanNumerator() || IsDivisionRemainder() || IsDenominatorAndNumeratorEqual())
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Denominator greater than numerator ( i.e. 3 / 4 = .75)
        /// </summary>
        /// <returns></returns>
        bool IsDenominatorGreaterThanNumerator()
        {
            // A is the dividend and B the divisor in Result, so this is true when the quotient
            // would be below 1.
            return A < B;
        }

        /// <summary>
        /// Denominator is not completely divisible by the numerator ( i.e. 3 / 2 = 1 with remainder .5)
        /// </summary>
        /// <returns></returns>
        bool IsDivisionRemainder()
        {
            // The setters keep A and B from going negative, so any remainder above 0 means B does
            // not divide A evenly.
            return (A % B) > 0;
        }

        /// <summary>
        /// Denominator and Numerator are equal ( i.e. 3 / 3 = 1)
        /// </summary>
        /// <returns></returns>
        bool IsDenominatorAndNumeratorEqual()
        {
            return A == B;
        }
    }
}
