/*
 * Maps each OperatorType to the one-character symbol used when formulas are shown as text. Any
 * value outside the four handled members falls to the default branch and yields "?" instead of
 * throwing.
 */
using System;

namespace Model.Formula
{
    public static class OperatorTypeExtensions
    {
        public static string ToShortString(this OperatorType operatorType)
        {
            string shortString = String.Empty;
            
            switch (operatorType)
            {
            case OperatorType.Addition:
                shortString = "+";
                break;
            case OperatorType.Subtraction:
                shortString = "-";
                break;
            case OperatorType.Multiplication:
                shortString = "x";
                break;
            case OperatorType.Division:
                shortString = "÷";
                break;
            default:
                shortString = "?";
                break;
            }
            
            return shortString;
        }
    }
}
