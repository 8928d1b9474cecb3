/*
 * Event data type that adds no members to EventArgs.
 */
using System;

namespace Model
{
    public class LoadSessionEventArgs : EventArgs
    {
        public LoadSessionEventArgs()
        {
            // Empty Constructor
        }
    }
}
