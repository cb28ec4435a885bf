/*
 * Sends program messages to up to three optional WinForms controls and to a text file. The
 * controls are a scrolling rich text box that gets timestamped lines (red for errors, green for
 * progress), a label that shows the latest message, and a progress bar. UstawLogger attaches the
 * controls, and until then the fields stay null, which the UI paths either check for or absorb in
 * try/catch. Calls from other threads are marshalled with Invoke, except that they are dropped
 * when the configured provider contains "Optima" and Program.AktywnyEksport is false. Every Error
 * and Tip message that passes the debug filter is also appended to log.txt, whose folder is
 * resolved anew on each write.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public static class Log
    {
        /// <summary>
        /// Target for coloured log lines; null until UstawLogger supplies a box, and callers check
        /// for null before appending.
        /// </summary>
        private static ScrollingRichTextBox _richText;
        /// <summary>
        /// Label showing only the most recent message, prefixed with "Błąd: " or "Aktualne zadanie:
        /// ".
        /// </summary>
        private static Label _status;
        private static ProgressBar _progressbar;
        private static string _filelogger;

        /// <summary>
        /// Each read rebuilds the path from the current configuration, so a profile switch takes
        /// effect on the next write without any reset.
        /// </summary>
        private static string FileLogger
        {
            get
            {
                // The condition reduces to "profile name empty, or profile folder missing". An
                // empty name or a nonexistent KatalogProfili+name falls back to the executable's
                // folder, and only an existing profile folder selects KatalogWybranegoProfilu +
                // "log.txt".
                if (!(String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaProfilu)
                      || Directory.Exists(Konfiguracja.Instancja.KatalogProfili + Konfiguracja.Instancja.NazwaProfilu))
                    || String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaProfilu))
                {
                    _filelogger = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\log.txt";
                }
                else _filelogger = Konfiguracja.Instancja.KatalogWybranegoProfilu + @"log.txt";

                return _filelogger;
            }
            set => _filelogger = value;
        }

        //---------------------------------------------------------------------
        public static void AppendTextInColor(string text, Color color)
        {
            try
            {
                // Off the UI thread the control must be touched through Invoke.
                if (_richText.InvokeRequired)
                {
                    // When this test fails on a worker thread, the text is silently discarded
                    // rather than marshalled.
                    if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                    {
                        _richText.Invoke(new Action(() =>
                        {
                            int start = _richText.TextLength;
                            _richText.AppendText(text);
                            int end = _richText.TextLength;
                            // Selects just the newly appended span so only it takes the colour.
                            // For example, if TextLength is 120 before a 30-character append, the
                            // range 120..150 is recoloured and earlier lines keep their colours.
                            _richText.Select(start, end - start);
                            _richText.SelectionColor = color;
                            _richText.SelectionLength = 0; // Clear the selection
                        }));
                    }
                }
                else
                {
                    // On the UI thread, a disposed box is skipped instead of throwing.
                    if (_richText.IsDisposed) return;
                    int start = _richText.TextLength;
                    _richText.AppendText(text);
                    int end = _richText.TextLength;
                    _richText.Select(start, end - start);
                    _richText.SelectionColor = color;
                    _richText.SelectionLength = 0; // Clear the selection
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes "text. ex.Message" at once, while the stack trace and a single level of inner
        /// exception are written only in debug mode. Deeper inner exceptions are not walked.
        /// </summary>
        public static void Error(string text, Exception ex, bool wysylajNaSerwer = true)
        {
            string wiad = text + ". " + ex.Message;
            Error(wiad);
            if (!Konfiguracja.Instancja.Debug) return;
            Error(ex.StackTrace);


            if (ex.InnerException != null)
            {
                Error("INNER: " + ex.InnerException.Message + Environment.NewLine + ex.InnerException.StackTrace, true);
            }
        }


        public static void Error(string text)
        {
            Error(text, false);
        }

        /// <summary>
        /// With tylkoDebug set, the message is dropped entirely unless debug mode is on. Otherwise
        /// it goes to the label, the rich text in red, and the file. Label and box failures are
        /// swallowed independently, so the file write still happens.
        /// </summary>
        public static void Error(string text, bool tylkoDebug)
        {
            if (tylkoDebug)
            {
                if (!Konfiguracja.Instancja.Debug)
                {
                    return;
                }
            }

            if (_status != null)
                try
                {
                    if (_status.InvokeRequired)
                    {
                        if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                        {
                            _status.Invoke(new Action(() =>
                            {
                                _status.Text = "Błąd: " + text;
                            }));
                        }
                    }
                    else _status.Text = "Błąd: " + text;
                }
                catch
                {
                }

            if (_richText != null)
            {
                try
                {
                    AppendTextInColor(
                        DateTime.Now.ToString() + " - " + text + Environment.NewLine,
                        Color.Red);
                    // Scrolls after appending so the newest error stays visible. The same thread
                    // rule as the append applies.
                    if (_richText.InvokeRequired)
                    {
                        if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                        {
                            _richText.Invoke(new Action(() =>
                                _richText.ScrollToBottom()
                            ));
                        }
                    }
                    else _richText.ScrollToBottom();
                }
                catch
                {
                }

                // Pumps pending window messages so the new line is painted while long work
                // continues on this thread.
                Application.DoEvents();
            }

            ZapisDoPliku(DateTime.Now.ToString() + " - " + text + Environment.NewLine);
        }

        /// <summary>
        /// Only scrolls the box to its end; the existing text is left in place.
        /// </summary>
        public static void Czysc()
        {
            if (_richText != null)
            {
                if (_richText.InvokeRequired)
                {
                    if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                    {
                        _richText.Invoke(new Action(() =>
                            _richText.ScrollToBottom()
                        ));
                    }
                }
                else _richText.ScrollToBottom();
            }
        }

        public static void Tip(string text)
        {
            Tip(text, false, false);
        }

        public static void Debug(string text, bool tylkoPlikTxt = false)
        {
            Tip(text, true, tylkoPlikTxt);
        }

        /// <summary>
        /// Same flow as Error but green with a task prefix. tylkoPlikTxt skips the label and box
        /// entirely and writes only the file line.
        /// </summary>
        public static void Tip(string text, bool tylkoDebug, bool tylkoPlikTxt = false)
        {
            if (tylkoDebug)
            {
                if (!Konfiguracja.Instancja.Debug)
                {
                    return;
                }
            }

            if (!tylkoPlikTxt)
            {
                if (_status != null)
                    try
                    {
                        if (_status.InvokeRequired)
                        {
                            if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                            {
                                _status.Invoke(new Action(() =>
                                {
                                    _status.Text = "Aktualne zadanie: " + text;
                                }));
                            }
                        }
                        else _status.Text = "Aktualne zadanie: " + text;
                    }
                    catch
                    {
                    }

                if (_richText != null)
                {
                    try
                    {
                        AppendTextInColor(
                            DateTime.Now.ToString() + " - " + text + Environment.NewLine,
                            Color.Green);
                        if (_richText.InvokeRequired)
                        {
                            if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                            {
                                _richText.Invoke(new Action(() =>
                                    _richText.ScrollToBottom()
                                ));
                            }
                        }
                        else _richText.ScrollToBottom();
                    }
                    catch
                    {
                    }

                    Application.DoEvents();
                }
            }

            ZapisDoPliku(DateTime.Now.ToString() + " - " + text + Environment.NewLine);
        }

        public static void StatusPerformStep(int wartosc)
        {
            StatusPerformStep(wartosc, false);
        }

        /// <summary>
        /// Sets the bar's absolute value rather than adding a step. A value above Maximum is
        /// ignored, so with Maximum 100, 101 is skipped and 100 is shown. Exceptions, including
        /// those from a value below Minimum or a null bar, are swallowed.
        /// </summary>
        public static void StatusPerformStep(int wartosc, bool wymus)
        {
            try
            {
                if (!(_progressbar.Maximum < wartosc))
                {
                    if (_progressbar.InvokeRequired)
                    {
                        if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                        {
                            _progressbar.Invoke(new Action(() =>
                            {
                                _progressbar.Value = wartosc;
                            }));
                        }
                    }
                    else _progressbar.Value = wartosc;
                    Program.doEvents();
                }
            }
            catch
            {
            }
        }

        public static void StatusMax(int max)
        {
            StatusMax(max, false);
        }

        /// <summary>
        /// Zeroes the value before changing the range, so the bar starts empty for the new maximum.
        /// </summary>
        public static void StatusMax(int max, bool wymus)
        {
            try
            {
                StatusReset();
                if (_progressbar.InvokeRequired)
                {
                    if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                    {
                        _progressbar.Invoke(new Action(() =>
                        {
                            _progressbar.Maximum = max;
                        }));
                    }
                }
                else _progressbar.Maximum = max;
                Program.doEvents();
            }
            catch
            {
            }
        }

        public static void StatusReset()
        {
            StatusReset(false);
        }

        /// <summary>
        /// Puts the bar back to zero, with the same marshalling and drop rule as the other control
        /// updates.
        /// </summary>
        public static void StatusReset(bool wymus)
        {
            try
            {
                if (_progressbar.InvokeRequired)
                {
                    if (!Konfiguracja.Instancja.Prowajder.Contains("Optima") || Program.AktywnyEksport)
                    {
                        _progressbar.Invoke(new Action(() =>
                        {
                            _progressbar.Value = 0;
                        }));
                    }
                }
                else _progressbar.Value = 0;
                Program.doEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the stored path. The getter recomputes it on its next read in any case.
        /// </summary>
        public static void  ResetLog()
        {
            FileLogger = null; 
        }

        private static void ZapisDoPliku(string text)
        {
            try
            {
                // Any IO failure, such as a locked file or a missing folder, loses that line
                // without notice.
                File.AppendAllText(FileLogger, text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads FileLogger first, so the configuration must already be loaded. The old log is
        /// deleted once it exceeds 57269120 bytes, and the deletion happens before any new line is
        /// written.
        /// </summary>
        public static void UstawLogger(ScrollingRichTextBox rich, Label label, ProgressBar progress)
        {
            try
            {
                if (File.Exists(FileLogger))
                {
                    if (new FileInfo(FileLogger).Length > 57269120L)
                    {
                        File.Delete(FileLogger);
                    }
                }
            }
            catch
            {
            }

            // Each null argument detaches the matching control, while a non-null one replaces it.
            if (rich == null)
            {
                _richText = null;
            }

            if (progress == null) _progressbar = null;
            if (label == null) _status = null;
            if (rich != null)
            {
                _richText = rich;
                // Disabling word wrap keeps each timestamped entry on one visual line.
                _richText.WordWrap = false;
            }
            else
            {
                // Logged only when no box is given. At this point _status is still the previous
                // label if a new one was passed, so the marker reaches the file and possibly that
                // earlier label.
                Tip("- Rozpoczęcie logowania --------------------");
            }

            if (label != null) _status = label;
            if (progress != null) _progressbar = progress;
        }

    }
}
