/*
 * Gives the tests a shown form, a way to run its message loop, and reflection access to protected
 * handlers and private fields, so controls can be driven and inspected without real input. Show
 * places the controls and pumps messages. Call and Mouse feed handlers such as OnMouseDown, and
 * Paint renders through the control's own paint handlers into a bitmap. Find, Near and Count then
 * locate or count colours in that bitmap within a per-channel tolerance.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    /// <summary>
    /// Puts controls on a shown form under Xvfb, pumps its messages and reads what it painted.
    /// </summary>
    internal static class Ui
    {
        public static Form Show(params Control[] controls)
        {
            // The form sits at the screen origin with a 400 by 300 client area. Each control goes
            // below the last with a 4-pixel gap, so two 60-pixel panels land at y 0 and y 64.
            Form form = new Form { ClientSize = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            int y = 0;
            foreach (Control control in controls)
            {
                control.Location = new Point(0, y);
                y += control.Height + 4;
                form.Controls.Add(control);
            }
            // Showing and pumping lets handles and layout exist before the test reads sizes or
            // calls handlers. The caller owns the returned form and disposes it.
            form.Show();
            Pump();
            return form;
        }

        /// <summary>
        /// Makes the theme current until the result is disposed.
        /// </summary>
        public static IDisposable UseTheme(WelretecTheme theme)
        {
            return new ThemeScope(theme);
        }

        private sealed class ThemeScope : IDisposable
        {
            /// <summary>
            /// Field initialisers run before the constructor body, so this captures the theme that
            /// was current before the swap. Nested scopes disposed in reverse order restore each
            /// theme in turn.
            /// </summary>
            private readonly WelretecTheme _previous = CurrentTheme.Theme;

            public ThemeScope(WelretecTheme theme)
            {
                CurrentTheme.Theme = theme;
            }

            public void Dispose()
            {
                CurrentTheme.Theme = _previous;
            }
        }

        private static void Pump()
        {
            // Several passes let messages queued by earlier messages run as well.
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time runs out.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            // The condition is tested once more after the loop, so a condition that turns true at
            // the deadline still counts. A condition that never holds turns the call into a timed
            // pump that returns false.
            return condition();
        }

        /// <summary>
        /// Paints the control into a bitmap through its own OnPaintBackground and OnPaint.
        /// </summary>
        public static Bitmap Paint(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                // An odd near-black colour marks pixels the control leaves unpainted.
                gfx.Clear(Color.FromArgb(1, 2, 3));
                PaintEventArgs e = new PaintEventArgs(gfx, control.ClientRectangle);
                // Both handlers get the same arguments, clipped to the client area, while the
                // bitmap has the control's full outer size.
                Call(control, "OnPaintBackground", e);
                Call(control, "OnPaint", e);
            }
            return bitmap;
        }

        /// <summary>
        /// Calls a protected handler such as OnMouseDown, as the control's message loop would.
        /// </summary>
        public static void Call(object target, string method, params object[] args)
        {
            // The overload is matched on the arguments' runtime types, so EventArgs.Empty picks
            // OnEnter(EventArgs) and a MouseEventArgs picks OnMouseDown. A null argument has no
            // type to match.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo info = null;
            // The search starts at the runtime type and climbs, so the most derived declaration
            // wins. If nothing matches, info stays null and Invoke fails. An exception thrown by
            // the handler arrives wrapped in TargetInvocationException.
            for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly, null, types, null);
            info.Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            // The search climbs the type chain because DeclaredOnly skips inherited fields, and
            // the most derived field with the name wins. The field behind a field-like event such
            // as PropertyChanged can be read this way.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            // One click and no wheel movement.
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        public static bool Near(Color a, Color b, int tolerance = 40)
        {
            // Alpha is ignored, and each colour channel may differ by up to the tolerance.
            return Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;
        }

        /// <summary>
        /// The bounds of the pixels near the colour, or an empty rectangle when there are none.
        /// </summary>
        public static Rectangle Find(Bitmap bitmap, Color color, int tolerance = 40)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (Near(bitmap.GetPixel(x, y), color, tolerance))
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
            // right stays -1 until a pixel matches, which marks the empty result. Right and bottom
            // are exclusive, so a single match at (3, 4) gives a 1 by 1 rectangle at (3, 4).
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>
        /// Counts the pixels in the rectangle that are near the colour.
        /// </summary>
        public static int Count(Bitmap bitmap, Rectangle area, Color color, int tolerance = 40)
        {
            int n = 0;
            // Clipping the area to the bitmap first keeps GetPixel in range, and an area wholly
            // outside the bitmap gives 0.
            area.Intersect(new Rectangle(Point.Empty, bitmap.Size));
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (Near(bitmap.GetPixel(x, y), color, tolerance))
                        n++;
            return n;
        }
    }
}
