/*
 * Counts down a game clock and a shorter session clock by Unity's frame delta on each TickTime
 * call. Subscribers receive events carrying a TimeElapsedEventArgs snapshot of both clocks. The
 * first TickTime calls Start to fill both clocks from their maximums. When the session clock
 * reaches the end buffer it raises SessionTimeRunOut and refills; when the game clock does, it
 * raises GameTimeRunOut once, and after that ticks raise nothing.
 */
using System;
using UnityEngine;
using System.Timers;

namespace Model
{
    public class TimeElapsedEventArgs : EventArgs
    {
        public TimeElapsedEventArgs()
        {
            // Empty Constructor
        }

        public float GameTime { get; set; }

        public float SessionTime { get; set; }
    }

    public class GameTimer
    {
        #region Constants

        /// <summary>
        /// A clock counts as run out once it drops to 0.1 s or below, not at zero.
        /// </summary>
        public const float DEFAULT_GAME_ENDING_BUFFER_IN_SECONDS = 0.1f;

        #endregion

        public GameTimer()
        {
            // With the 0.1 s buffer, the game ends after about 30.9 s and each session after about
            // 7.9 s.
            MaximumGameTime = 31.0f;
            MaximumSessionTime = 8.0f;
            GameEndingBuffer = DEFAULT_GAME_ENDING_BUFFER_IN_SECONDS;
            IsTicking = false;
        }

        public GameTimer(float maximumGameTime, float maximumSessionTime)
        {
            MaximumGameTime = maximumGameTime;
            MaximumSessionTime = maximumSessionTime;
            GameEndingBuffer = DEFAULT_GAME_ENDING_BUFFER_IN_SECONDS;
            IsTicking = false;
        }

        #region Events

        public event EventHandler<TimeElapsedEventArgs> Tick;
        public event EventHandler<TimeElapsedEventArgs> GameTimeRunOut;
        public event EventHandler<TimeElapsedEventArgs> SessionTimeRunOut;
        public event EventHandler<TimeElapsedEventArgs> ResetSessionTime;

        #endregion

        #region Properties

        public float CurrentGameTime { get; private set; }
        public float CurrentSessionTime { get; private set; }

        public float MaximumGameTime { get; private set; }
        public float MaximumSessionTime { get; private set; }

        public float GameEndingBuffer { get; private set; }

        public bool IsGameTimeRunOut { get; private set; }

        public bool IsSessionTimeRunOut { get; private set; }

        public bool IsTicking { get; private set; }

        #endregion

        public void Start()
        {
            // Clears the game-over flag too, so calling Start again restarts a finished game.
            CurrentGameTime = MaximumGameTime;
            CurrentSessionTime = MaximumSessionTime;
            IsGameTimeRunOut = false;
            IsTicking = true;
        }

        #region Event Handler Methods

        public void OnTick(TimeElapsedEventArgs e)
        {
            if (Tick != null)
                Tick(this, e);
        }

        public void OnGameEnded(TimeElapsedEventArgs e)
        {
            if (GameTimeRunOut != null)
                GameTimeRunOut(this, e);
        }

        public void OnSessionTimeRunOut(TimeElapsedEventArgs e)
        {
            if (SessionTimeRunOut != null)
                SessionTimeRunOut(this, e);
        }

        public void OnResetSessionTime(TimeElapsedEventArgs e)
        {
            if (ResetSessionTime != null)
                ResetSessionTime(this, e);
        }

        #endregion

        public void ResetSession()
        {
            // ResetSessionTime handlers see IsSessionTimeRunOut as true; it turns false once they
            // return.
            IsSessionTimeRunOut = true;
            CurrentSessionTime = MaximumSessionTime;          
            var eventArgs = new TimeElapsedEventArgs(){
                GameTime = CurrentGameTime,
                SessionTime = CurrentSessionTime
            };
            OnResetSessionTime(eventArgs);            
            IsSessionTimeRunOut = false;
        }

        public string CurrentGameTimeFormatted
        {
            get
            {
                // Shows only the truncated seconds component: 7.9 gives "7", and minutes are
                // dropped, so 65 gives "5".
                var t = TimeSpan.FromSeconds(CurrentGameTime);
                return string.Format("{0:D1}", t.Seconds);
            }
        }

        public string CurrentSessionTimeFormatted
        {
            get
            {
                var t = TimeSpan.FromSeconds(CurrentSessionTime);                
                return string.Format("{0:D1}", t.Seconds);
            }
        }

        public void TickTime()
        {
            if (!IsTicking) Start();  
            var timeDelta = Time.deltaTime;
            CurrentGameTime -= timeDelta;
            CurrentSessionTime -= timeDelta;

            // Taken before any refill, so the Tick raised after a session ends still carries the
            // expired session time.
            var eventArgs = new TimeElapsedEventArgs(){
                GameTime = CurrentGameTime,
                SessionTime = CurrentSessionTime
            };

            // After game over the clocks keep falling but no event is raised.
            if (IsGameTimeRunOut) return;

            // If both clocks cross the buffer on the same frame, game end wins and no Tick is
            // raised for that frame.
            if (CurrentGameTime <= GameEndingBuffer) 
            {            
                EndGame();
                return;
            } 
            else if (CurrentSessionTime <= GameEndingBuffer) 
            {                
                EndSession();
                // EndSession has already called ResetSession, so this restores the same maximum
                // and raises ResetSessionTime again.
                ResetSession();
            }

            OnTick(eventArgs);
        }

        public void EndGame()
        {
            var eventArgs = new TimeElapsedEventArgs(){
                GameTime = CurrentGameTime,
                SessionTime = CurrentSessionTime
            };
            
            IsGameTimeRunOut = true;
            OnGameEnded(eventArgs);
        }

        public void EndSession()
        {
            var eventArgs = new TimeElapsedEventArgs()
            {
                GameTime = CurrentGameTime,
                SessionTime = CurrentSessionTime
            };

            IsSessionTimeRunOut = true;
            OnSessionTimeRunOut(eventArgs);
            ResetSession();            
        }
    }
}
