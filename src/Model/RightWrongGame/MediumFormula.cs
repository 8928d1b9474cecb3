/*
 * Two-number formula for the middle level using addition or subtraction. Setters keep A and B
 * within 0 to 30 and reject other operators, and Result applies the chosen operator.
 * CorrectFormula and BadFormula show the equation with that result or the stored BadResult.
 * Subtraction does not order its operands, so results can be negative.
 */
using Model.Formula;

namespace Model.RightWrongGame
{
    /// <summary>
    /// A 2 number formula
    /// </summary>
    public class MediumFormula : I2VariableFormula
    {
        public const int A_MIN = 0;
        /// <summary>
        /// RightWrongMediumStrategy draws Random.Range(MIN, MAX) + OFFSET, which gives 1 to 30
        /// because the int overload excludes MAX.
        /// </summary>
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
                if (value != OperatorType.Addition && value != OperatorType.Subtraction)
                    throw new InvalidFormulaOperatorTypeException();

                _OpearatorAB = value;
            }
        }

        /// <summary>
        /// For example, A = 5 and B = 12 give -7 with subtraction and 17 with addition. An
        /// OperatorAB left at the enum's zero value throws unless that value is Addition or
        /// Subtraction.
        /// </summary>
        public float Result
        {
            get
            {
                float result = 0;
                switch (OperatorAB)
                {
                    case OperatorType.Addition:
                        result = A + B;
                        break;
                    case OperatorType.Subtraction:
                        result = A - B;
                        break;
                    default:
                        throw new InvalidFormulaOperatorTypeException();
                }

                return result;
            }
        }

        /// <summary>
        /// Holds whatever the caller stores; RightWrongMediumStrategy sets it to Result plus a
        /// nonzero offset, so the wrong equation differs from the right one.
        /// </summary>
        public float BadResult { get; set; }

        public string CorrectFormula
        {
            get { return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result); }
        }

        public string BadFormula
        {
            get { return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, BadResult); }
        }

        /// <summary>
        /// Produces the same text as CorrectFormula.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result);
        }
    }
}
