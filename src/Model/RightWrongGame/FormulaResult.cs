namespace Model.RightWrongGame
{
    /// <summary>
    /// Represents a result of a mathematical formulat but does not include the formula, just the answer
    /// </summary>
    public class FormulaResult : Formula.IFormulaResult
    {

        private float _Result;
        public float Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
            }
        }

 
    }
}
