// Stands in for the HongliangSoft.Utilities.Gui mouse-hook library (a third-party global
// low-level mouse hook). This one sees the application's own mouse-button messages, through an
// IMessageFilter that lives from construction until Dispose.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HongliangSoft.Utilities.Gui
{
    /// <summary>The mouse messages, valued as the window messages they come from.</summary>
    public enum MouseMessage
    {
        Move = 0x200,
        LDown = 0x201,
        LUp = 0x202,
        RDown = 0x204,
        RUp = 0x205,
        MDown = 0x207,
        MUp = 0x208,
        Wheel = 0x20A,
        XDown = 0x20B,
        XUp = 0x20C,
    }

    public delegate void MouseHookedEventHandler(object sender, MouseHookedEventArgs e);

    public class MouseHookedEventArgs : EventArgs
    {
        public MouseHookedEventArgs(MouseMessage message, Point point)
        {
            Message = message;
            Point = point;
        }

        public MouseMessage Message { get; private set; }

        /// <summary>The cursor position in screen coordinates.</summary>
        public Point Point { get; private set; }
    }

    /// <summary>Reports mouse button and wheel messages through MouseHooked until disposed.</summary>
    public sealed class MouseHook : IDisposable
    {
        private Filter filter;

        public MouseHook()
        {
            filter = new Filter(this);
            Application.AddMessageFilter(filter);
        }

        public event MouseHookedEventHandler MouseHooked;

        public void Dispose()
        {
            if (filter != null)
            {
                Application.RemoveMessageFilter(filter);
                filter = null;
            }
        }

        private sealed class Filter : IMessageFilter
        {
            private readonly MouseHook hook;

            public Filter(MouseHook hook)
            {
                this.hook = hook;
            }

            public bool PreFilterMessage(ref Message m)
            {
                MouseMessage message;
                switch (m.Msg)
                {
                    case 0x201: case 0x203: message = MouseMessage.LDown; break;
                    case 0x202: message = MouseMessage.LUp; break;
                    case 0x204: case 0x206: message = MouseMessage.RDown; break;
                    case 0x205: message = MouseMessage.RUp; break;
                    case 0x207: case 0x209: message = MouseMessage.MDown; break;
                    case 0x208: message = MouseMessage.MUp; break;
                    case 0x20A: message = MouseMessage.Wheel; break;
                    case 0x20B: case 0x20D: message = MouseMessage.XDown; break;
                    case 0x20C: message = MouseMessage.XUp; break;
                    // Mouse moves never raise MouseHooked in this stub, unlike the global hook it
                    // imitates, which also reports them as Move.
                    default: return false;
                }
                MouseHookedEventHandler handler = hook.MouseHooked;
                if (hook.filter == this && handler != null)
                {
                    // The point is where the cursor is when the filter runs, not the message's own
                    // coordinates, which the real hook reports.
                    handler(hook, new MouseHookedEventArgs(message, Cursor.Position));
                }
                return false;
            }
        }
    }
}
