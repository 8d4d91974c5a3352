// STAND-IN for the DX Library's .NET wrapper (class DxLibDLL.DX). The real library is a native
// Windows game library (window, renderer, pad input, sound device) that does not exist here. This
// file holds only the members and constants that the game calls, written over Windows Forms and
// System.Drawing, which run under Mono: one window with a back buffer, the window's keys read as pad
// bits, a millisecond clock and random numbers. There is no sound device: a sound is only checked to
// exist and keeps its play state. The archive settings are kept and nothing more; files are read
// from the plain folders. For tests, FeedPad hands the game pad states a frame at a time.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DxLibDLL
{
    public static class DX
    {
        public const int TRUE = 1;
        public const int FALSE = 0;
        public const int DX_SCREEN_BACK = -2;
        public const int DX_BLENDMODE_NOBLEND = 0;
        public const int DX_BLENDMODE_ALPHA = 1;
        public const int DX_INPUT_KEY_PAD1 = 1;
        public const int KEY_INPUT_ESCAPE = 1;
        public const int DX_PLAYTYPE_BACK = 1;
        public const int DX_PLAYTYPE_LOOP = 3;

        // The key of each pad bit, from bit 0: down, left, right, up, then buttons 1 to 10.
        static readonly Keys[] padKeys = { Keys.Down, Keys.Left, Keys.Right, Keys.Up, Keys.Z, Keys.X, Keys.C,
                                           Keys.A, Keys.S, Keys.D, Keys.Q, Keys.W, Keys.Escape, Keys.Space };

        static string title = string.Empty;
        static int width = 640, height = 480;
        static Form window;
        static Bitmap back;
        static Graphics screen;
        static readonly HashSet<Keys> held = new HashSet<Keys>();
        static readonly List<Image> graphs = new List<Image>();
        static readonly List<SoundState> sounds = new List<SoundState>();
        static readonly Random random = new Random();
        static string fontName = string.Empty;
        static int fontSize = 16;
        static Font font;
        static int alpha = 255;
        static bool fed;
        static Queue<int> feed = new Queue<int>();
        static int clock;
        static int useArchive;
        static string archiveExtension = string.Empty, archiveKey = string.Empty;

        /// <summary>The play state of a loaded sound (there is no device to play it on).</summary>
        public class SoundState
        {
            public int Starts;
            public int PlayType;
            public bool Playing;
        }

        public static int SetMainWindowText(string text) { title = text; return 0; }
        public static int ChangeWindowMode(int flag) { return 0; }
        public static int SetGraphMode(int w, int h, int colorBits) { width = w; height = h; return 0; }
        public static int SetDrawScreen(int screenType) { return 0; }
        public static int SetWaitVSyncFlag(int flag) { return 0; }

        public static int DxLib_Init()
        {
            try {
                window = new Form { Text = title, ClientSize = new Size(width, height), KeyPreview = true, BackColor = Color.Black,
                                    FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false };
                window.KeyDown += (s, e) => held.Add(e.KeyCode);
                window.KeyUp += (s, e) => held.Remove(e.KeyCode);
                window.Deactivate += (s, e) => held.Clear();
                window.Paint += (s, e) => e.Graphics.DrawImageUnscaled(Back(), 0, 0);
                window.Show();
                Application.DoEvents();
            } catch (Exception) {
                return -1;
            }
            return 0;
        }

        public static int DxLib_End()
        {
            if (window != null && !window.IsDisposed) window.Close();
            window = null;
            return 0;
        }

        /// <summary>Pumps the window's messages; -1 once the window is closed.</summary>
        public static int ProcessMessage()
        {
            if (window == null) return 0;
            Application.DoEvents();
            return window.IsDisposed ? -1 : 0;
        }

        /// <summary>
        /// For tests: pad states to hand out, one a GetJoypadInputState call, in place of the
        /// window's keys. From then on the clock is simulated (each GetNowCount moves it on 1 ms,
        /// WaitTimer does not sleep), and once the states run out CheckHitKey reports Esc held, so
        /// the game's loops end.
        /// </summary>
        public static void FeedPad(params int[] states)
        {
            fed = true;
            feed = new Queue<int>(states);
        }

        public static int GetJoypadInputState(int inputType)
        {
            if (fed) return feed.Count > 0 ? feed.Dequeue() : 0;
            int bits = 0;
            for (int i = 0; i < padKeys.Length; i++) {
                if (held.Contains(padKeys[i])) bits |= 1 << i;
            }
            return bits;
        }

        public static int CheckHitKey(int keyCode)
        {
            if (keyCode != KEY_INPUT_ESCAPE) return 0;
            if (fed) return feed.Count == 0 ? 1 : 0;
            return held.Contains(Keys.Escape) ? 1 : 0;
        }

        public static int GetNowCount()
        {
            if (fed) return ++clock;
            return Environment.TickCount & int.MaxValue;
        }

        public static int WaitTimer(int milliseconds)
        {
            if (fed) {
                clock += milliseconds;
                return 0;
            }
            // The window's messages are pumped meanwhile, so it still paints.
            int start = Environment.TickCount;
            while (Environment.TickCount - start < milliseconds) {
                if (window != null) Application.DoEvents();
                Thread.Sleep(1);
            }
            return 0;
        }

        /// <summary>A random number from 0 to max inclusive.</summary>
        public static int GetRand(int max)
        {
            return random.Next(max + 1);
        }

        public static int SetUseDXArchiveFlag(int flag) { useArchive = flag; return 0; }
        public static int SetDXArchiveExtension(string extension) { archiveExtension = extension; return 0; }
        public static int SetDXArchiveKeyString(string key) { archiveKey = key; return 0; }

        public static int ChangeFont(string name) { fontName = name; font = null; return 0; }
        public static int SetFontSize(int size) { fontSize = size; font = null; return 0; }

        public static int GetColor(int red, int green, int blue)
        {
            return (red << 16) | (green << 8) | blue;
        }

        static Bitmap Back()
        {
            if (back == null) {
                back = new Bitmap(width, height);
                screen = Graphics.FromImage(back);
            }
            return back;
        }

        static Graphics Screen()
        {
            Back();
            return screen;
        }

        static Color ToColor(int color)
        {
            return Color.FromArgb(alpha, (color >> 16) & 255, (color >> 8) & 255, color & 255);
        }

        static Image Graph(int handle)
        {
            return handle >= 0 && handle < graphs.Count ? graphs[handle] : null;
        }

        public static int ClearDrawScreen()
        {
            Screen().Clear(Color.Black);
            return 0;
        }

        /// <summary>Shows the back buffer in the window.</summary>
        public static int ScreenFlip()
        {
            if (window == null || window.IsDisposed) return 0;
            using (Graphics g = window.CreateGraphics()) {
                g.DrawImageUnscaled(Back(), 0, 0);
            }
            return 0;
        }

        /// <summary>Loads an image file; its handle, or -1 when it can't be read.</summary>
        public static int LoadGraph(string path)
        {
            try {
                graphs.Add(new Bitmap(path.Replace('\\', '/')));
            } catch (Exception) {
                return -1;
            }
            return graphs.Count - 1;
        }

        /// <summary>Cuts a rectangle of a loaded image into an image of its own.</summary>
        public static int DerivationGraph(int srcX, int srcY, int w, int h, int srcHandle)
        {
            Bitmap source = Graph(srcHandle) as Bitmap;
            if (source == null) return -1;
            try {
                graphs.Add(source.Clone(new Rectangle(srcX, srcY, w, h), source.PixelFormat));
            } catch (Exception) {
                return -1;
            }
            return graphs.Count - 1;
        }

        /// <summary>Draws what follows at the given alpha (0-255) until NOBLEND.</summary>
        public static int SetDrawBlendMode(int blendMode, int param)
        {
            alpha = blendMode == DX_BLENDMODE_ALPHA ? Math.Max(0, Math.Min(255, param)) : 255;
            return 0;
        }

        static int Draw(int handle, Rectangle dest, Rectangle src)
        {
            Image image = Graph(handle);
            if (image == null) return -1;
            if (dest.Width <= 0 || dest.Height <= 0 || src.Width <= 0 || src.Height <= 0) return 0;
            if (alpha == 255) {
                Screen().DrawImage(image, dest, src, GraphicsUnit.Pixel);
            } else {
                using (ImageAttributes attributes = new ImageAttributes()) {
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = alpha / 255f });
                    Screen().DrawImage(image, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            return 0;
        }

        public static int DrawGraph(int x, int y, int handle, int transFlag)
        {
            Image image = Graph(handle);
            if (image == null) return -1;
            return Draw(handle, new Rectangle(x, y, image.Width, image.Height), new Rectangle(0, 0, image.Width, image.Height));
        }

        public static int DrawExtendGraph(int x1, int y1, int x2, int y2, int handle, int transFlag)
        {
            Image image = Graph(handle);
            if (image == null) return -1;
            return Draw(handle, Rectangle.FromLTRB(x1, y1, x2, y2), new Rectangle(0, 0, image.Width, image.Height));
        }

        /// <summary>Draws the part (srcX, srcY, w, h) of an image at (destX, destY).</summary>
        public static int DrawRectGraph(int destX, int destY, int srcX, int srcY, int w, int h, int handle, int transFlag, int turnFlag)
        {
            return Draw(handle, new Rectangle(destX, destY, w, h), new Rectangle(srcX, srcY, w, h));
        }

        public static int DrawBox(int x1, int y1, int x2, int y2, int color, int fillFlag)
        {
            using (Brush brush = new SolidBrush(ToColor(color))) {
                if (fillFlag == TRUE) Screen().FillRectangle(brush, Rectangle.FromLTRB(x1, y1, x2, y2));
                else using (Pen pen = new Pen(brush)) Screen().DrawRectangle(pen, Rectangle.FromLTRB(x1, y1, x2 - 1, y2 - 1));
            }
            return 0;
        }

        public static int DrawString(int x, int y, string text, int color)
        {
            if (font == null) {
                try {
                    font = new Font(new FontFamily(fontName), fontSize, GraphicsUnit.Pixel);
                } catch (ArgumentException) {
                    font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel);
                }
            }
            using (Brush brush = new SolidBrush(ToColor(color))) {
                Screen().DrawString(text, font, brush, x, y);
            }
            return 0;
        }

        /// <summary>Checks that the sound file exists; its handle, or -1.</summary>
        public static int LoadSoundMem(string path)
        {
            try {
                File.OpenRead(path.Replace('\\', '/')).Close();
            } catch (Exception) {
                return -1;
            }
            sounds.Add(new SoundState());
            return sounds.Count - 1;
        }

        public static int PlaySoundMem(int handle, int playType)
        {
            SoundState sound = GetSoundState(handle);
            if (sound == null) return -1;
            sound.Starts++;
            sound.PlayType = playType;
            sound.Playing = true;
            return 0;
        }

        public static int StopSoundMem(int handle)
        {
            SoundState sound = GetSoundState(handle);
            if (sound == null) return -1;
            sound.Playing = false;
            return 0;
        }

        /// <summary>For tests: the play state of a sound handle, or null.</summary>
        public static SoundState GetSoundState(int handle)
        {
            return handle >= 0 && handle < sounds.Count ? sounds[handle] : null;
        }
    }
}
