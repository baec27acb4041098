/*
 * Applies a named property value through reflection 200 ms after SetValue instead of at once. Each
 * call cancels any pending set, and nothing is scheduled when the property already holds the
 * value. The target is held by a WeakReference, so if it is collected before the tick, the set is
 * skipped. The timer is a Windows Forms timer, so the set runs from the UI message loop.
 */
using System;

namespace sydaNia.MobileLib
{
    public class DelayedPropertySetter
    {
        private object m_delayedValue;
        private WeakReference m_objRef;
        private string m_propName;
        private System.Windows.Forms.Timer m_timer;

        /// <summary>
        /// Looks up a public instance property by name, then either reads it into value or writes
        /// value to it.
        /// </summary>
        private static void AccessProperty(object target, string propertyName, ref object value, bool bRead)
        {
            System.Reflection.PropertyInfo pInfo = target.GetType().GetProperty(propertyName);
            if (bRead)
            {
                value = pInfo.GetValue(target, null);
            }
            else
            {
                pInfo.SetValue(target, value, null);
            }
        }

        private void DelayedSetValue(object sender, EventArgs args)
        {
            WeakReference objRef = this.m_objRef;
            if (objRef != null)
            {
                object obj2 = objRef.Target;
                if (objRef.IsAlive)
                {
                    // obj2 keeps the target alive between the IsAlive check and the write.
                    AccessProperty(obj2, this.m_propName, ref this.m_delayedValue, false);
                }
            }
            // Single-shot: the timer is stopped and the pending state is cleared after each tick.
            this.m_timer.Enabled = false;
            this.m_delayedValue = null;
            this.m_objRef = null;
        }

        public void SetValue(object target, string propertyName, object value)
        {
            this.m_objRef = null;
            this.m_delayedValue = null;
            if (m_timer != null) { this.m_timer.Enabled = false; }
            object obj2 = null;
            AccessProperty(target, propertyName, ref obj2, true);
            if (!object.Equals(obj2, value))
            {
                if (m_timer == null)
                {
                    this.m_timer = new System.Windows.Forms.Timer();
                    this.m_timer.Interval = 200;
                    this.m_timer.Tick += new EventHandler(this.DelayedSetValue);
                }
                this.m_objRef = new WeakReference(target);
                this.m_propName = propertyName;
                this.m_delayedValue = value;
                // Because the timer is disabled first, calls that arrive within 200 ms restart the
                // wait, so only the last value is applied.
                this.m_timer.Enabled = true;
            }
        }
    }


}
