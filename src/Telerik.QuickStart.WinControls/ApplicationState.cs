/*
 * Represents one application state as a status plus an optional example or tag, and compares
 * states by value. The status setter rejects any value that is not a named member of
 * ApplicationStatus. Equals matches the status first, then each optional part: both null counts as
 * equal, exactly one null as unequal.
 */
using System;

namespace Telerik.QuickStart.WinControls
{
    public class ApplicationState : IEquatable<ApplicationState>
    {
        #region Fields

        private ApplicationStatus applicationStatus;

        #endregion

        #region Constructors

        public ApplicationState(ApplicationStatus appStatus)
        {
            this.ApplicationStatus = appStatus;
        }

        /// <summary>
        /// Chaining to the status-only constructor means the status check runs before the example
        /// or tag is stored.
        /// </summary>
        public ApplicationState(ApplicationStatus appStatus, ExampleInfo info)
            : this(appStatus)
        {
            this.ExampleInfo = info;
        }

        public ApplicationState(ApplicationStatus appStatus, object tag)
            : this(appStatus)
        {
            this.Tag = tag;
        }

        #endregion

        #region Properties

        public ApplicationStatus ApplicationStatus
        {
            get
            {
                return this.applicationStatus;
            }
            set
            {
                // A cast such as (ApplicationStatus)99 fails here unless 99 is a named member, and
                // the setter throws ArgumentException.
                if (!Enum.IsDefined(typeof(ApplicationStatus), value))
                {
                    throw new ArgumentException();
                }
                this.applicationStatus = value;
            }
        }

        public ExampleInfo ExampleInfo { get; set; }

        public object Tag { get; set; }
        #endregion

        public bool Equals(ApplicationState other)
        {
            if (this.ApplicationStatus != other.ApplicationStatus)
            {
                return false;
            }

            if (this.ExampleInfo != null || other.ExampleInfo != null)
            {
                if (this.ExampleInfo == null || other.ExampleInfo == null)
                {
                    return false;
                }

                // Examples compare only by ExampleTypeName, so two separate ExampleInfo objects
                // with the same type name are equal.
                if (this.ExampleInfo.ExampleTypeName != other.ExampleInfo.ExampleTypeName)
                {
                    return false;
                }
            }

            if (this.Tag != null || other.Tag != null)
            {
                if (this.Tag == null || other.Tag == null)
                {
                    return false;
                }

                // Tags use their own Equals, which for most reference types means the same
                // instance.
                if (!this.Tag.Equals(other.Tag))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
