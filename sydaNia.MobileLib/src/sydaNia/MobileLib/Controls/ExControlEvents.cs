/*
 * Collects the delegate types that the extended controls use for their events, grouped by control:
 * a generic notify handler, TreeViewEx handlers and a TabControlEx handler. The class declares no
 * events or members of its own.
 */
using System;


namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Bündelung der Eventargs via Class
    /// </summary>
    public class ExControlEvents
    {

        #region Generic/shared

            public delegate void NotifyEventHandler(System.Object sender, NotifyEventArgs e);


            #endregion Generic/shared





        #region TreeViewEx

        public delegate void TopNodeChangeEventHandler(System.Object sender, TopNodeChangeEventArgs e);
        public delegate void TreeNodeMouseClickEventHandler(System.Object sender, TreeNodeMouseClickEventArgs e);

        #endregion TreeViewEx




        #region TabControlEx

        public delegate void TabSelChangingEventHandler(System.Object sender, TabPageChangeEventArgs e);



        #endregion TabControlEx

    }
}
