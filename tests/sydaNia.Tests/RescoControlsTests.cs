// The CommonControls stand-in through BaseForm's footer (needs Xvfb), and the Resco.Audio recorder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Resco.Audio;
using Resco.Controls.CommonControls;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// Drives the CommonControls toolbar in BaseForm's footer with real window messages, and
    /// records a short WAV through Resco.Audio to check the header it writes. FooterForm reaches
    /// the footer toolbar and logs each footer button the form is told about. PointOf finds a spot
    /// where an item can be hit, and Click pushes a mouse down and up through Control.WndProc and
    /// then pumps the queue. The footer test clicks three times on one form, so each step starts
    /// from the selection the step before left.
    /// </summary>
    public class RescoControlsTests
    {
        /// <summary>A BaseForm that exposes its footer toolbar and records the footer hooks.</summary>
        private class FooterForm : BaseForm
        {
            /// <summary>
            /// Filled by OnFooterButton in the order presses are reported; the test clears it
            /// between steps.
            /// </summary>
            public readonly List<FooterButton> Pressed = new List<FooterButton>();

            /// <summary>
            /// Hands BaseForm's protected toolbarFooter field to the test.
            /// </summary>
            public ToolbarControl Footer
            {
                get { return toolbarFooter; }
            }

            protected override void OnFooterButton(FooterButton button)
            {
                Pressed.Add(button);
            }
        }

        /// <summary>Sends a left click to the control as window messages (WM_LBUTTONDOWN/UP).</summary>
        private static void Click(Control control, Point pt)
        {
            // WndProc is protected on Control, so it is fetched by reflection to feed messages
            // straight to the control without a real mouse.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // lParam holds y in the high word and x in the low word: the point (12, 8) becomes 8
            // << 16 | 12 = 0x0008000C.
            var lParam = (IntPtr)((pt.Y << 16) | (pt.X & 0xffff));
            // wParam 1 marks the left button as held for the down message; the up message follows
            // with no buttons held.
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0201, (IntPtr)1, lParam) });
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0202, IntPtr.Zero, lParam) });
            // Lets follow-up messages and events run before the caller asserts.
            Application.DoEvents();
        }

        /// <summary>A point inside <paramref name="item"/> on the toolbar.</summary>
        private static Point PointOf(ToolbarControl toolbar, ToolbarItem item)
        {
            // Scans the middle row from the left; the first x whose hit test returns the item is
            // its left edge, and x + 5 moves the click off that border column into the item.
            int y = toolbar.Height / 2;
            for (int x = 0; x < toolbar.Width; x++)
                if (toolbar.GetItemAtPoint(new Point(x, y)) == item)
                    return new Point(x + 5, y);
            throw new InvalidOperationException("item not on the toolbar");
        }

        [Fact]
        public void BaseForm_FooterClick_ChangesSelection_AndCancelKeepsOld()
        {
            using (var form = new FooterForm())
            {
                // Show creates the handle and lays out the toolbar; DoEvents lets that finish so
                // hit testing and Click's use of Handle see real sizes.
                form.Show();
                Application.DoEvents();
                ToolbarControl footer = form.Footer;
                ToolbarItem left = form.GetFooterItem(BaseForm.FooterButton.Left);
                ToolbarItem right = form.GetFooterItem(BaseForm.FooterButton.Right);
                var events = new List<string>();
                bool cancel = false;
                // The handler reads cancel each time it runs, so setting the local later cancels
                // every change that follows.
                footer.SelectionChanging += (s, e) => { events.Add("changing " + e.NewIndex); e.Cancel = cancel; };
                footer.SelectionChanged += (s, e) => events.Add("changed " + footer.SelectedIndex);

                // The footer's push buttons: a tap selects the item, enters it, and drops back to -1.
                Click(footer, PointOf(footer, right));
                Assert.Equal(BaseForm.FooterButton.Right, Assert.Single(form.Pressed));
                // Index 2 is the right footer item; one tap gives one changing and one changed
                // event.
                Assert.Equal(new[] { "changing 2", "changed 2" }, events);
                // Push-button behaviour drops the selection back to -1 once the button is entered.
                Assert.Equal(-1, footer.SelectedIndex);

                // A Button item stays selected after the tap.
                left.ToolbarItemBehavior = ToolbarItemBehaviorType.Button;
                Click(footer, PointOf(footer, left));
                // Index 0 is the left item, kept selected because its behaviour is now Button.
                Assert.Equal(0, footer.SelectedIndex);
                Assert.Equal(BaseForm.FooterButton.Left, form.Pressed[form.Pressed.Count - 1]);

                // A cancelled change keeps the old selection and enters nothing.
                events.Clear();
                form.Pressed.Clear();
                cancel = true;
                // With cancel set, the changing event still fires but nothing else follows.
                Click(footer, PointOf(footer, right));
                Assert.Equal(new[] { "changing 2" }, events);
                Assert.Equal(0, footer.SelectedIndex);
                Assert.Empty(form.Pressed);

                form.Close();
            }
        }

        [Fact]
        public void AudioRecorder_WritesWavHeader_WithTheFormatSet()
        {
            // A fresh name under the temp folder keeps runs apart; finally deletes the file even
            // when an assert fails.
            string file = Path.Combine(Path.GetTempPath(), "resco-audio-" + Guid.NewGuid().ToString("N") + ".wav");
            try
            {
                using (var recorder = new AudioRecorder(false))
                {
                    // 8 bits, 1 channel, 22050 samples per second, the values the header checks
                    // below expect.
                    recorder.SetRecordParameters((ushort)8, (byte)1, (uint)22050, (byte)0);
                    recorder.Open(file);
                    recorder.Record();
                    Assert.NotEqual(AudioState.Closed, recorder.State);
                    // About half a second of sound; the data size check allows 45 to 80 percent of
                    // a second.
                    Thread.Sleep(500);
                    recorder.Close();
                    Assert.Equal(AudioState.Closed, recorder.State);
                }

                byte[] wav = File.ReadAllBytes(file);
                Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
                // The RIFF size counts everything after its own 8 bytes of id and size.
                Assert.Equal(wav.Length - 8, BitConverter.ToInt32(wav, 4));
                Assert.Equal("WAVEfmt ", Encoding.ASCII.GetString(wav, 8, 8));
                Assert.Equal(16, BitConverter.ToInt32(wav, 16));       // fmt chunk size
                Assert.Equal(1, BitConverter.ToInt16(wav, 20));        // PCM
                Assert.Equal(1, BitConverter.ToInt16(wav, 22));        // channels
                Assert.Equal(22050, BitConverter.ToInt32(wav, 24));    // samples per second
                // Bytes per second is samples per second times channels times bytes per sample:
                // 22050 * 1 * 1 = 22050.
                Assert.Equal(22050, BitConverter.ToInt32(wav, 28));    // bytes per second
                Assert.Equal(1, BitConverter.ToInt16(wav, 32));        // block align
                Assert.Equal(8, BitConverter.ToInt16(wav, 34));        // bits per sample
                Assert.Equal("data", Encoding.ASCII.GetString(wav, 36, 4));
                int dataBytes = BitConverter.ToInt32(wav, 40);
                Assert.Equal(wav.Length - 44, dataBytes);
                // With integer division the bounds are 22050 * 45 / 100 = 9922 and 22050 * 80 /
                // 100 = 17640 bytes.
                Assert.InRange(dataBytes, 22050 * 45 / 100, 22050 * 80 / 100); // about half a second
                Assert.Equal(0x80, wav[44]);                           // 8-bit silence
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
