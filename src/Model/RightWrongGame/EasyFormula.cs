/*
 * Two-number addition formula for the easiest right-or-wrong level. Setters reject A or B outside
 * 0 to 30 and any operator but addition. Result sums A and B, and CorrectFormula and BadFormula
 * show the same equation with either that sum or the stored BadResult, which
 * RightWrongEasyStrategy sets.
 */
using Model.Formula;

namespace Model.RightWrongGame
{
    /// <summary>
    /// A formula that comprises of 2 numbers and addition operator 
    /// </summary>
    public class EasyFormula : I2VariableFormula
    {
        /// <summary>
        /// RightWrongEasyStrategy draws Random.Range(MIN, MAX) + OFFSET; the int overload excludes
        /// MAX, so values fall in 1 to 30, inside the setters' 0 to 30 check.
        /// </summary>
        public const int A_MIN = 0;
        public const int A_MAX = 30;
        public const int A_OFFSET = 1;

        public const int B_MIN = 0;
        public const int B_MAX = 30;
        public const int B_OFFSET = 1;

        private int _A;
        private int _B;
        private OperatorType _OpearatorAB;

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
                if (value < 0 || value > B_MAX)
                    throw new InvalidFormulaVariableValueException();

                _B = value;
            }
        }

        public OperatorType OperatorAB
        {
            get { return _OpearatorAB; }
            set
            {
                if (value != OperatorType.Addition)
                    throw new InvalidFormulaOperatorTypeException();

                _OpearatorAB = value;
            }
        }

        /// <summary>
        /// Rechecks the operator, so a formula whose OperatorAB was never set holds the enum's zero
        /// value and throws unless that value is Addition. For example, A = 12 and B = 7 give 19.
        /// </summary>
        public float Result
        {
            get
            {
                if (OperatorAB != OperatorType.Addition)
                    throw new InvalidFormulaOperatorTypeException();

                var result = A + B;

                return result;
            }
        }

        public float BadResult { get; set; }

        public string CorrectFormula
        {
            get { return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result); }
        }

        /// <summary>
        /// Same layout as CorrectFormula with BadResult in place of Result; for A = 12, B = 7 and
        /// BadResult 16 it shows 16 after the equals sign instead of 19.
        /// </summary>
        public string BadFormula
        {
            get { return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, BadResult); }
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result);
        }
    }
}
