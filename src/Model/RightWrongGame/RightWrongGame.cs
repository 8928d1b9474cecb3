using Model.Formula;
using UnityEngine;

namespace Model.RightWrongGame
{
    /// <summary>
    /// This game tests will show TRUE or FALSE formulas for addition/multiplication/division. There are 3 difficulty levels
    /// Only strategies are used to generate a formula based on the difficulty
    /// </summary>
    public class RightWrongGame : IGameModel
    {
        /// <summary>
        /// The numeric values match Random.Range(0, 2) so a random int can be cast directly.
        /// </summary>
        public enum AnswerType
        {
            Wrong = 0,
            Right = 1
        }

        //Specifies if the formula is correct or incorrect
        public AnswerType AnswerGoal { get; private set; }

        public IFormula Formula { get; private set; }

        public IGameStrategy GameStrategy { get; private set; }

        /// <summary>
        /// Specifies the LevelType (FormulaType) -> This Formula is not contextual. All formulas are generated based on this difficulty
        /// </summary>
        public LevelType LevelType { get; set; }
        
        /// <summary>
        /// Returns true or false formula based on set LeveType (Difficulty)
        /// </summary>
        public string ProblemFormula
        {
            get
            {
                string formula = string.Empty;
                // The cast must match the strategy built for LevelType. Changing LevelType after
                // construction makes the cast throw. Any other level returns an empty string.
                switch (LevelType)
                {
                    case LevelType.Level1:
                        formula = AnswerGoal == AnswerType.Right ? ((EasyFormula)Formula).CorrectFormula : ((EasyFormula)Formula).BadFormula;
                        break;
                    case LevelType.Level2:
                        formula = AnswerGoal == AnswerType.Right ? ((MediumFormula)Formula).CorrectFormula : ((MediumFormula)Formula).BadFormula;
                        break;
                    case LevelType.Level3:
                        formula = AnswerGoal == AnswerType.Right ? ((HardFormula)Formula).CorrectFormula : ((HardFormula)Formula).BadFormula;
                        break;
                }

                return formula;
            }
        }

        /// <summary>
        /// Specifies the difficulty of this game
        /// </summary>
        /// <param name="levelType">The diffully</param>
        public RightWrongGame(LevelType levelType)
        {
            LevelType = levelType;

            // A level outside the three cases leaves GameStrategy null, and LoadNextSession then
            // throws.
            switch (LevelType)
            {
                case LevelType.Level1:
                    GameStrategy = new RightWrongEasyStrategy();
                    break;
                case LevelType.Level2:
                    GameStrategy = new RightWrongMediumStrategy();
                    break;
                case LevelType.Level3:
                    GameStrategy = new RightWrongHardStrategy();
                    break;
            }
        }
      
        /// <summary>
        /// Starts game by creating a true or false (answer goal is true or false) formula based on the level
        /// </summary>
        public void LoadNextSession()
        {
            // Picks Wrong or Right with even odds. The choice is made once per session and kept
            // through any formula retries.
            AnswerGoal = (AnswerType)Random.Range(0, 2);

            var satisfactoryCalculation = false;
            // Only Level3 can reject a formula. Continue jumps to the while check with the flag
            // still false, so a fresh formula is generated until the division is acceptable.
            do
            {
                Formula = GameStrategy.CalculateRandomFormula();
                if (LevelType == LevelType.Level3)
                {
                    var hardFormula = Formula as HardFormula;
                    if(!hardFormula.IsDivisionSatisfactory())
                        continue;
                }
                satisfactoryCalculation = true;
            } while (!satisfactoryCalculation);

            
        }
    }
}
