using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.QuickStart.WinControls
{
    /// <summary>
    /// Keeps the back-history as a stack of states. The top is the screen that was last added.
    /// </summary>
    public class ApplicationStatesManager
    {
        #region Singleton Pattern

        private static ApplicationStatesManager instance;

        /// <summary>
        /// Gets the current instance of the application states manager.
        /// </summary>
        public static ApplicationStatesManager Instance
        {
            get
            {
                return instance ?? (instance = new ApplicationStatesManager());
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The stack contains the broader application states, like home, category, example list and example.
        /// </summary>
        private Stack<ApplicationState> applicationStates = new Stack<ApplicationState>();

        /// <summary>
        /// Hold the current application state. This field helps determine when to add a new states to the stack.
        /// </summary>
        private ApplicationState currentState;

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor for the Singleton pattern, so that there is only one instance of this class.
        /// </summary>
        private ApplicationStatesManager()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the instance of the MainForm. This is used in order to call MainForm specific logic for changing
        /// the application states.
        /// </summary>
        public MainForm MainForm { get; set; }

        /// <summary>
        /// Gets the read only version of the stack collection.
        /// </summary>
        public ReadOnlyCollection<ApplicationState> ApplicationStates
        {
            get
            {
                // Stack.ToArray returns items in pop order, so index 0 is the top (most recent)
                // state.
                return new ReadOnlyCollection<ApplicationState>(this.applicationStates.ToArray());
            }
        }

        /// <summary>
        /// Gets the current state.
        /// </summary>
        public ApplicationState CurrentState
        {
            get
            {
                return this.currentState;
            }
        }

        /// <summary>
        /// Gets the number of the states in stack.
        /// </summary>
        public int ApplicationStatesCount
        {
            get
            {
                return this.applicationStates.Count;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uses the <see cref="ApplicationStatus"/> to create a new instance of the <see cref="ApplicationState"/> class.
        /// </summary>
        /// <param name="applicationStatus">The application status.</param>
        public void ChangeApplicationState(ApplicationStatus applicationStatus)
        {
            ApplicationState newState = new ApplicationState(applicationStatus);
            this.ChangeApplicationState(newState);
        }
        /// <summary>
        /// Creates a new instance of the <see cref="ApplicationState"/> class with the specified status and example info.
        /// </summary>
        /// <param name="exampleInfo">The info.</param>
        public void ChangeApplicationState(ApplicationStatus applicationStatus, ExampleInfo exampleInfo)
        {
            ApplicationState newState = new ApplicationState(applicationStatus, exampleInfo);
            this.ChangeApplicationState(newState);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ApplicationState"/> class with the specified status and tag.
        /// </summary>
        /// <param name="tag">The tag of the state.</param>
        public void ChangeApplicationState(ApplicationStatus applicationStatus, object tag)
        {
            ApplicationState newState = new ApplicationState(applicationStatus, tag);
            this.ChangeApplicationState(newState);
        }

        /// <summary>
        /// Tries to add the new state to the stack. If the new state is added, the MainForm's ChangeApplicationState
        /// method will be called and the current state is set.
        /// </summary>
        private void ChangeApplicationState(ApplicationState newApplicationState)
        {
            // MainForm must be assigned before the first state change that gets added. A rejected
            // duplicate leaves the history, the form and currentState unchanged.
            if (this.AddNewState(newApplicationState))
            {
                this.MainForm.ChangeApplicationState(newApplicationState);
                this.currentState = newApplicationState;
            }
        }

        /// <summary>
        /// Adds the new state. If the new state is added to the stack, returns true.
        /// </summary>
        private bool AddNewState(ApplicationState newApplicationState)
        {
            if (newApplicationState == null)
            {
                throw new ArgumentNullException("The new state can not be null");
            }

            // Only the top of the stack is compared, so a state equal to a deeper entry is still
            // pushed.
            if (this.IsDuplicateState(newApplicationState))
            {
                return false;
            }

            // Home, AllControls and Search are root screens. They reset the history, so Back from
            // them has nowhere further to go.
            if (newApplicationState.ApplicationStatus == ApplicationStatus.AllControls || newApplicationState.ApplicationStatus == ApplicationStatus.Search || newApplicationState.ApplicationStatus == ApplicationStatus.Home)
            {
                this.applicationStates.Clear();
            }

            //If two example states are added in succession only keep the last one.
            if (this.applicationStates.Count >= 1)
            {
                ApplicationState prev = this.applicationStates.Peek();
                if (prev != null && prev.ApplicationStatus == ApplicationStatus.Example && newApplicationState.ApplicationStatus == ApplicationStatus.Example)
                {
                    // This keeps two examples from ever sitting next to each other. Back from an
                    // example returns to the list or search it was opened from, not to the
                    // previous example.
                    this.applicationStates.Pop();
                }
            }

            this.applicationStates.Push(newApplicationState);

            return true;
        }

        /// <summary>
        /// Removes the top element on the stack.
        /// </summary>
        public void SetPreviousState()
        {
            ApplicationState state = this.GetPreviousState();

            if (state == null)
            {
                return;
            }

            this.MainForm.ChangeApplicationState(state);
            this.currentState = state;
        }

        /// <summary>
        /// Removes the top element on the stack.
        /// </summary>
        public ApplicationState GetPreviousState()
        {
            ApplicationState state = null;
            // With more than one state, the top is discarded and the new top is returned. For
            // example, [Home, Example] pops Example and returns Home. A single state is returned
            // without popping, so the root screen is never removed. An empty stack returns null.
            if (this.applicationStates.Count > 1)
            {
                this.applicationStates.Pop();
                state = this.applicationStates.Peek();
            }
            else if (this.applicationStates.Count == 1)
            {
                state = this.applicationStates.Peek();
            }

            return state;
        }
        #endregion

        #region Private Methods/Helpers

        /// <summary>
        /// Determines whether [is duplicate state] [the specified state to check].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if [is duplicate state] [the specified state to check]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsDuplicateState(ApplicationState stateToCheck)
        {
            if (this.applicationStates.Count > 0)
            {
                return this.applicationStates.Peek().Equals(stateToCheck);
            }

            return false;
        }

        #endregion

    }
}
