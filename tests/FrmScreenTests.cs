/*
 * xUnit tests drive the capture form through its named controls, clicking buttons and checking the
 * files it writes into a temporary folder made for each test. The constructor makes that folder
 * and sets the process's working directory to it. Dispose disposes every form opened through
 * Shown, restores the old directory and deletes the folder. Tests run one at a time because they
 * share the working directory and this thread's message loop, which Pump turns so that timers and
 * form events run while a test waits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxsaVo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxsaVo.Tests
{
    /// <summary>
    ///     Each test runs in a temporary working folder of its own, which is removed after it with the
    ///     forms that the test showed.
    /// </summary>
    public class FrmScreenTests : IDisposable
    {
        private readonly string _oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The N format gives 32 hex digits without hyphens, so each test instance gets a fresh
        /// folder name under the temp path.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ixsavo" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> _forms = new();
        private readonly string _shots;

        public FrmScreenTests()
        {
            Directory.CreateDirectory(_dir);
            _shots = Path.Combine(_dir, "shots");
            // From here on, relative paths used by the form resolve inside the temporary folder.
            // Dispose restores the old directory before it deletes this one.
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            foreach (var form in _forms) form.Dispose();
            Environment.CurrentDirectory = _oldDirectory;
            Directory.Delete(_dir, true);
        }

        private FrmScreen Shown()
        {
            var form = new FrmScreen();
            _forms.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Throws InvalidCastException if the control is not a Button, and NullReferenceException
        /// if no control has that name.
        /// </summary>
        private static void Click(Form form, string name) => ((Button)form.Controls[name]).PerformClick();

        private static void Pump(double seconds, Func<bool> until = null)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // With no predicate, null?.Invoke() gives null and ?? false keeps the loop going, so
            // Pump(2.5) always waits the full 2.5 seconds. With a predicate it returns as soon as
            // that is true or the time runs out.
            while (DateTime.Now < end && !(until?.Invoke() ?? false))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Files whose full name starts with the folder's name, a backslash and the prefix.</summary>
        private string[] Files(string folder, string prefix) =>
            Directory.GetFiles(_dir, "*", SearchOption.AllDirectories)
                .Where(f => f.StartsWith($"{folder}\\{prefix}")).ToArray();

        private FrmScreen StartInterval()
        {
            var form = Shown();
            form.Controls["txtFolderPath"].Text = _shots;
            form.Controls["txtInterval"].Text = "1";
            Click(form, "btnScreenCaptureWithInterval");
            return form;
        }

        [Fact]
        public void Start_ReturnsWhileAnotherCopyHoldsTheMutex_AndDocksBottomRight()
        {
            using (var mutex = new Mutex(true, "zerocodUICaptureSservice"))
            {
                // The entry point runs on a background thread so that a message loop it started
                // could not keep the test process alive. The 10-second Join is the check that it
                // returns while the mutex is held.
                var main = new Thread(() => typeof(FrmScreen).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
                main.Start();
                Assert.True(main.Join(TimeSpan.FromSeconds(10)));
                // ReleaseMutex must run on the thread that took ownership through the true
                // argument, which is this one.
                mutex.ReleaseMutex();
            }

            Assert.Empty(Application.OpenForms);

            var form = Shown();
            var area = Screen.GetWorkingArea(form);
            // For example, a 1920x1040 working area and a 300x200 form must give a location of
            // (1620, 840).
            Assert.Equal(new Point(area.Right - form.Width, area.Bottom - form.Height), form.Location);
        }

        [Fact]
        public void CaptureScreen_SavesAPngOfThePrimaryScreen_IntoTheBoxFolderOrTheDefault()
        {
            var form = Shown();
            form.Controls["txtFolderPath"].Text = _shots;
            Click(form, "btnDeskTop");
            var shot = Assert.Single(Files(_shots, "Desk"));
            Assert.EndsWith(".png", shot);
            using (var image = Image.FromFile(shot))
            {
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
            }

            form.Controls["txtFolderPath"].Text = "";
            Click(form, "btnDeskTop");
            Assert.Single(Files(Path.Combine(_dir, "c:\\Auto\\Images"), "Desk"));
        }

        [Fact]
        public void CaptureWithInterval_RepeatsUntilStop()
        {
            var form = StartInterval();
            Pump(2.5, () => Files(_shots, "Desk").Length >= 2);
            Assert.True(Files(_shots, "Desk").Length >= 2);

            // Right after a shot the loop sleeps its interval, so Stop lands before the next one.
            Click(form, "btnStop");
            // The count is taken after Stop, so a shot taken before the click still counts. The
            // 2.5-second pump that follows must then add none.
            var count = Files(_shots, "Desk").Length;
            Pump(2.5);
            Assert.False(form.IsRunning);
            Assert.Equal(count, Files(_shots, "Desk").Length);
        }

        [Fact]
        public void ClosingTheForm_EndsTheIntervalCapture()
        {
            var form = StartInterval();
            Pump(2.5, () => Files(_shots, "Desk").Length > 0);
            Assert.True(form.IsRunning);
            form.Close();
            // Checked straight after Close with no pumping, so closing must end the loop before
            // Close returns.
            Assert.False(form.IsRunning);
        }

        [Fact]
        public void Top_TogglesTopMostAndTheLabel()
        {
            var form = Shown();
            Click(form, "btnTop");
            Assert.True(form.TopMost);
            Assert.Equal("Back", form.Controls["btnTop"].Text);
            Click(form, "btnTop");
            Assert.False(form.TopMost);
            Assert.Equal("Top", form.Controls["btnTop"].Text);
        }

        [Fact]
        public void SelectFolder_FillsTheBoxWithTheChosenFolder()
        {
            var form = Shown();
            var folder = Directory.CreateDirectory(Path.Combine(_dir, "chosen")).FullName;
            // The form's private dialog instance is read by reflection, so presetting SelectedPath
            // decides what the dialog reports when it is accepted.
            var dialog = (FolderBrowserDialog)typeof(FrmScreen)
                .GetField("FolderBPath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            dialog.SelectedPath = folder;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // A Windows Forms timer ticks on this thread, so it can still fire inside a modal loop
            // started by the click.
            timer.Tick += (_, _) =>
            {
                var open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                open?.AcceptButton?.PerformClick();
            };
            timer.Start();
            Click(form, "btnSelectFOlder");
            timer.Stop();
            Assert.Equal(folder, form.Controls["txtFolderPath"].Text);
        }

        [Fact]
        public void VedioCapture_Writes100BmpFramesOf640x480_IntoTheBoxFolder_MadeIfMissing()
        {
            var form = Shown();
            var folder = Path.Combine(_dir, "new", "video");
            form.Controls["txtFolderPath"].Text = folder;
            Click(form, "btnVedio");
            var video = Assert.Single(Files(folder, "output"));
            Assert.EndsWith(".wmv", video);
            var bytes = File.ReadAllBytes(video);
            // Bytes 2 to 5 of a BMP header hold the whole file size, little-endian; here that
            // value is taken as the length of one frame.
            var frameLength = BitConverter.ToInt32(bytes, 2);
            // 100L makes the product a long, so a large frame cannot overflow int. An equal length
            // means the file is exactly 100 frames of that size placed back to back.
            Assert.Equal(100L * frameLength, bytes.Length);
            using var frame = new Bitmap(new MemoryStream(bytes, 0, frameLength));
            Assert.Equal(new Size(640, 480), frame.Size);
        }
    }
}
