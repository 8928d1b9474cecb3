/*
 * Models an A op B op C formula where the first operator is multiplication or division and the
 * second is addition or subtraction. A and B range from 0 to 10 and C from 0 to 20, and the
 * setters throw on any other value. Result applies the first operator before the second, so
 * evaluation follows ordinary precedence.
 */
using Model.Formula;

namespace Model.BigSmallGame
{
	public class HardFormula : Formula.I3VariableFormula
	{
		public const int A_MIN = 0;
		public const int A_MAX = 10;
		public const int A_OFFSET = 1;
		
		public const int B_MIN = 0;
		public const int B_MAX = 10;
		public const int B_OFFSET = 1;
		
		public const int C_MIN = 0;
		public const int C_MAX = 20;
		public const int C_OFFSET = 1;
		
		private int _A;
		private int _B;
		private int _C;
		private Formula.OperatorType _OpearatorAB;
		private Formula.OperatorType _OpearatorBC;

		public HardFormula()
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
		
		public int C
		{
			get
			{
				return _C;
			}
			set
			{
				if (value >= C_MIN && value <= C_MAX) _C = value;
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
				if (value == Formula.OperatorType.Division || value == Formula.OperatorType.Multiplication) _OpearatorAB = value;
				else throw new Formula.InvalidFormulaOperatorTypeException();
			}
		}
		
		public Formula.OperatorType OperatorBC
		{
			get
			{
				return _OpearatorBC;
			}
			set
			{
				if (value == Formula.OperatorType.Addition || value == Formula.OperatorType.Subtraction) _OpearatorBC = value;
				else throw new Formula.InvalidFormulaOperatorTypeException();
			}
		}
		
		public float Result
		{
			get
			{
				float result = 0;
				
				// A and B are ints, so division truncates before the value becomes a float: A = 7,
				// B = 2, C = 1 with Subtraction gives 7 / 2 = 3, then 3 - 1 = 2, not 2.5.
				switch (OperatorAB)
				{
				case Formula.OperatorType.Division:
					result = A / B;
					break;
				case Formula.OperatorType.Multiplication:
					result = A * B;
					break;
				default:
					throw new Formula.InvalidFormulaOperatorTypeException();
				}

				// This switch works on the partial result, so the expression is always evaluated
				// as (A op B) op C.
				switch (OperatorBC)
				{
				case Formula.OperatorType.Addition:
					result = result + C;
					break;
				case Formula.OperatorType.Subtraction:
					result = result - C;
					break;
				default:
					throw new Formula.InvalidFormulaOperatorTypeException();
				}
				
				return result;
			}
		}

		/// <summary>
		/// Both symbols come from ToShortString, so A = 6, B = 2, C = 3 with Multiplication and
		/// Addition gives "6 x 2 + 3 = 15".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {1} {2} {3} {4} = {5}", A, OperatorAB.ToShortString(), B, OperatorBC.ToShortString(), C, Result);
		}
	}
}
