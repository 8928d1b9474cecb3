/*
 * Models a two-operand addition or subtraction with both operands limited to 0 to 20. The setters
 * throw on an out-of-range operand or on any other operator, and Result computes the value on
 * demand from the stored fields.
 */
using Model.Formula;

namespace Model.BigSmallGame
{
	public class MediumFormula : Formula.I2VariableFormula
	{
		public const int A_MIN = 0;
		public const int A_MAX = 20;
		public const int A_OFFSET = 1;
		
		public const int B_MIN = 0;
		public const int B_MAX = 20;
		public const int B_OFFSET = 1;
		
		private int _A;
		private int _B;
		private Formula.OperatorType _OpearatorAB;

		public MediumFormula()
		{
		}
		
		public int A
		{
			get
			{
				return _A;
			}
			set
			{
				if (value >= A_MIN && value <= A_MAX) _A = value;
				else throw new Formula.InvalidFormulaVariableValueException();
			}
		}
		
		public int B
		{
			get
			{
				return _B;
			}
			set
			{
				if (value >= B_MIN && value <= B_MAX) _B = value;
				else throw new Formula.InvalidFormulaVariableValueException();
			}
		}

		public Formula.OperatorType OperatorAB
		{
			get
			{
				return _OpearatorAB;
			}
			set
			{
				if (value == Formula.OperatorType.Addition || value == Formula.OperatorType.Subtraction) _OpearatorAB = value;
				else throw new Formula.InvalidFormulaOperatorTypeException();
			}
		}
		
		public float Result
		{
			get
			{
				float result = 0;
				
				// Both operands share the same range, so subtraction can go below zero: A = 3 and
				// B = 8 gives -5.
				switch (OperatorAB)
				{
				case Formula.OperatorType.Addition:
					result = A + B;
					break;
				case Formula.OperatorType.Subtraction:
					result = A - B;
					break;
				default:
					throw new Formula.InvalidFormulaOperatorTypeException();
				}

				return result;
			}
		}

		/// <summary>
		/// Formatting reads Result, so it throws the same exception when the stored operator is
		/// neither Addition nor Subtraction.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result);
		}
	}
}
