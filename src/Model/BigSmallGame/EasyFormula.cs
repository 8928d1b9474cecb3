/*
 * Models a two-operand sum with both operands limited to 0 to 20. Each setter throws on an
 * out-of-range operand or on any operator other than Addition. Result and ToString read the stored
 * values, so A = 3 and B = 4 renders as "3 + 4 = 7".
 */
using Model.Formula;

namespace Model.BigSmallGame
{
	public class EasyFormula : Formula.I2VariableFormula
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

		public EasyFormula()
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
				if (value == Formula.OperatorType.Addition) _OpearatorAB = value;
				else throw new Formula.InvalidFormulaOperatorTypeException();
			}
		}

		/// <summary>
		/// The operator is checked again here because the backing field starts at the enum's
		/// default value and only passes through the setter once OperatorAB is assigned.
		/// </summary>
		public float Result
		{
			get
			{
				if (OperatorAB != Formula.OperatorType.Addition) throw new Formula.InvalidFormulaOperatorTypeException();
				else return A + B;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} {1} {2} = {3}", A, OperatorAB.ToShortString(), B, Result);
		}
	}
}
