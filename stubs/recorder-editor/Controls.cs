// Part of the stand-ins for the sound recorder and sound editor that 004 uses (see README): the
// graphic bars and the waveform analyzer, drawn as plain managed controls placed on the window
// whose handle they are given.
namespace RecorderEditor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    // Adds a control to the window that hWndParent names, at the given bounds.
    internal static class Child
    {
        internal static T Place<T>(T control, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorBack) where T : Control
        {
            control.SetBounds(nLeft, nTop, nWidth, nHeight);
            control.BackColor = colorBack;
            Control parent = Control.FromHandle(hWndParent);
            if (parent != null)
            {
                parent.Controls.Add(control);
                control.BringToFront();
            }
            return control;
        }
    }

    // A horizontal bar filled in proportion to its value within its range.
    internal class BarView : Control
    {
        internal int Minimum, Maximum = 100, Value;

        internal BarView()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int range = Maximum - Minimum;
            int width = range <= 0 ? 0 : (int)((long)Width * (Math.Max(Minimum, Math.Min(Maximum, Value)) - Minimum) / range);
            e.Graphics.FillRectangle(Brushes.LimeGreen, 0, 0, width, Height);
        }
    }

    // The analyzer of a session's sound: it draws the waveform of its display range, the selection
    // (in blue) and its vertical lines, and lets the user select a range with the mouse.
    // TScroll, TWave and TRulers are the settings structures of each product: they are kept as given.
    public class WaveformAnalyzerCore<TScroll, TWave, TRulers>
    {
        private class Line
        {
            internal Color color;
            internal int width;
            internal bool dashed, shown = true;
            internal int posMs;
        }

        private readonly Session m_session;
        private readonly List<Line> m_lines = new List<Line>();
        private WaveView m_view;
        private short[] m_samples = new short[0];   // the sound as last analyzed
        private int m_channels = 2, m_frequency = 44100;
        private int m_displayBegin, m_displayEnd;    // ms; an empty range draws no waveform
        private bool m_selAvailable;
        private int m_selBegin, m_selEnd, m_pressMs = -1;
        private TScroll m_scroll;
        private TWave m_wave;
        private TRulers m_rulers;
        private Font m_rulersFont = new Font("Arial", 8);
        internal Action<bool, int, int> SelectionChanged;

        internal WaveformAnalyzerCore(Session session)
        {
            m_session = session;
        }

        private double DurationMs => m_samples.Length * 1000.0 / m_channels / m_frequency;

        public short Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorBack)
        {
            m_view = Child.Place(new WaveView(this), hWndParent, nLeft, nTop, nWidth, nHeight, colorBack);
            return 0;
        }

        public void SettingsScrollbarsGet(ref TScroll settings) { settings = m_scroll; }
        public void SettingsScrollbarsSet(TScroll settings) { m_scroll = settings; }
        public void SettingsWaveGet(ref TWave settings) { settings = m_wave; }
        public void SettingsWaveSet(TWave settings) { m_wave = settings; }

        public void SettingsRulersGet(ref TRulers settings, ref Font font)
        {
            settings = m_rulers;
            font = m_rulersFont;
        }

        public void SettingsRulersSet(TRulers settings, Font font)
        {
            m_rulers = settings;
            m_rulersFont = font;
        }

        protected short AddLine(int nPosInMs, Color color, int nWidth, bool bDashed)
        {
            m_lines.Add(new Line { posMs = nPosInMs, color = color, width = nWidth, dashed = bDashed });
            Refresh();
            return (short)(m_lines.Count - 1);
        }

        public short GraphicItemShow(short idItem, bool bShow)
        {
            if (idItem < 0 || idItem >= m_lines.Count)
                return -1;
            m_lines[idItem].shown = bShow;
            Refresh();
            return 0;
        }

        public short GraphicItemHorzPositionSet(short idItem, int nBeginPosInMs, int nEndPosInMs)
        {
            if (idItem < 0 || idItem >= m_lines.Count)
                return -1;
            m_lines[idItem].posMs = nBeginPosInMs;
            Refresh();
            return 0;
        }

        // Takes the session's sound as it is now; the selection of the sound before goes, as a click removes it.
        public short AnalyzeFullSound()
        {
            m_samples = m_session.Samples;
            m_channels = m_session.Channels;
            m_frequency = m_session.Frequency;
            return SetSelection(false, 0, 0);
        }

        // nEndPosInMs -1: the end of the sound.
        public short SetDisplayRange(int nBeginPosInMs, int nEndPosInMs)
        {
            m_displayBegin = Math.Max(0, nBeginPosInMs);
            m_displayEnd = nEndPosInMs == -1 ? (int)DurationMs : nEndPosInMs;
            Refresh();
            return 0;
        }

        public void GetSelection(ref bool bSelectionAvailable, ref int nBeginPosInMs, ref int nEndPosInMs)
        {
            bSelectionAvailable = m_selAvailable;
            nBeginPosInMs = m_selBegin;
            nEndPosInMs = m_selEnd;
        }

        // The range is put in order and kept within the sound; an empty one is no selection.
        public short SetSelection(bool bSelectionAvailable, int nBeginPosInMs, int nEndPosInMs)
        {
            int duration = (int)DurationMs;
            m_selBegin = Math.Max(0, Math.Min(duration, Math.Min(nBeginPosInMs, nEndPosInMs)));
            m_selEnd = Math.Max(0, Math.Min(duration, Math.Max(nBeginPosInMs, nEndPosInMs)));
            m_selAvailable = bSelectionAvailable && m_selEnd > m_selBegin;
            Refresh();
            SelectionChanged?.Invoke(m_selAvailable, m_selBegin, m_selEnd);
            return 0;
        }

        private void Refresh()
        {
            m_view?.Invalidate();
        }

        private int MsAt(int x)
        {
            return m_view.Width <= 0 ? m_displayBegin : m_displayBegin + (int)((long)(m_displayEnd - m_displayBegin) * x / m_view.Width);
        }

        // The first frame that column x shows.
        private int FrameAt(int x)
        {
            return (int)((m_displayBegin + (double)(m_displayEnd - m_displayBegin) * x / m_view.Width) * m_frequency / 1000);
        }

        private int XAt(int ms)
        {
            return m_displayEnd <= m_displayBegin ? -1 : (int)((long)m_view.Width * (ms - m_displayBegin) / (m_displayEnd - m_displayBegin));
        }

        private void Paint(Graphics g)
        {
            if (m_displayEnd <= m_displayBegin)
                return;
            if (m_selAvailable)
                g.FillRectangle(Brushes.RoyalBlue, XAt(m_selBegin), 0, Math.Max(1, XAt(m_selEnd) - XAt(m_selBegin)), m_view.Height);
            int mid = m_view.Height / 2, frames = m_samples.Length / m_channels;
            for (int x = 0; x < m_view.Width; x++)
            {
                int first = FrameAt(x), last = Math.Max(first + 1, FrameAt(x + 1));
                if (first >= frames)
                    break;
                int peak = 0;
                for (int i = first * m_channels; i < Math.Min(frames, last) * m_channels; i++)
                    peak = Math.Max(peak, Math.Abs((int)m_samples[i]));
                int h = (int)((long)peak * mid / 32768);
                g.FillRectangle(Brushes.DarkGreen, x, mid - h, 1, 2 * h + 1);
            }
            foreach (Line line in m_lines)
            {
                if (!line.shown)
                    continue;
                using (Pen pen = new Pen(line.color, line.width))
                {
                    if (line.dashed)
                        pen.DashStyle = DashStyle.Dash;
                    g.DrawLine(pen, XAt(line.posMs), 0, XAt(line.posMs), m_view.Height);
                }
            }
        }

        // Pressing, dragging and releasing the left button selects the range dragged over; a click
        // removes the selection.
        private class WaveView : Control
        {
            private readonly WaveformAnalyzerCore<TScroll, TWave, TRulers> m_owner;

            internal WaveView(WaveformAnalyzerCore<TScroll, TWave, TRulers> owner)
            {
                m_owner = owner;
                DoubleBuffered = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                m_owner.Paint(e.Graphics);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                    m_owner.m_pressMs = m_owner.MsAt(e.X);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                if (m_owner.m_pressMs < 0)
                    return;
                int ms = m_owner.MsAt(e.X);
                m_owner.m_selAvailable = ms != m_owner.m_pressMs;
                m_owner.m_selBegin = Math.Min(ms, m_owner.m_pressMs);
                m_owner.m_selEnd = Math.Max(ms, m_owner.m_pressMs);
                Invalidate();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (m_owner.m_pressMs < 0)
                    return;
                int press = m_owner.m_pressMs;
                m_owner.m_pressMs = -1;
                m_owner.SetSelection(true, press, m_owner.MsAt(e.X));
            }
        }
    }
}
