using System;

namespace Model
{
	/// <summary>
	/// Represents a SINGLE score (as oppposed to Scores which represents a COLLECTION)
	/// </summary>
	public class Score : IEquatable<Score>, IComparable<Score>
	{
        public DateTime Achieved { get; set; }

        public int Value { get; set; }
 
		public override string ToString ()
		{
            return string.Format("{0} ({1} {2})", Value, Achieved.ToLongDateString(), Achieved.ToLongTimeString());
		}

        public bool Equals(Score score)
        {
            if (score == null)
                return false;
            // Equality compares Value only. Two scores on different dates with the same points are
            // equal.
            return score.Value == Value;
        }

        public int CompareTo(Score score)
        {
            // The order is reversed (argument compared to this), so Sort puts the highest score
            // first. A null argument throws.
            return score.Value.CompareTo(Value);
        }

        public override int GetHashCode()
        {
            // Hashes on Value, as Equals compares it.
            return Value.GetHashCode();
        }
	}
}
