using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Arguments assigned to the <see cref="E:pnMetroTabControl.SelectedIndexChanging"/> events.
    /// </summary>
    public class TabPageChangeEventArgs : CancelEventArgs
    {
        #region Fields/Properties

        /// <summary>
        /// TabPage that is presently selected.
        /// </summary>
        public TabPage CurrentTab { get; private set; }

        /// <summary>
        /// The next TabPage that will be selected.
        /// </summary>
        public TabPage NextTab { get; private set; }
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TabPageChangeEventArgs"/> class.
        /// </summary>
        /// <param name="currentTab">The current tab.</param>
        /// <param name="nextTab">The next tab.</param>
        public TabPageChangeEventArgs(TabPage currentTab, TabPage nextTab)
        {
            // Either tab may be null; the arguments are stored as given.
            this.CurrentTab = currentTab;
            this.NextTab = nextTab;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The braces are passed as arguments because literal braces in the format string would
            // need escaping. For example, tabs "A" and "B" give "TabPageChangeEventArgs:
            // CurrentTab{A}, NextTab{B}".
            return String.Format("TabPageChangeEventArgs: CurrentTab{0}{2}{1}, NextTab{0}{3}{1}",
                                    "{", "}", CurrentTab, NextTab);
        }
        #endregion

    }
}
