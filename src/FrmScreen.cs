/*
 * Saves desktop screenshots as PNG files into the folder named in the text box, or into the
 * default folder when the box is empty, either once per click or in a background loop that pauses
 * for the number of seconds typed in the interval box. The shared IsRunning flag links the loop to
 * the UI: the interval button sets it, and the stop button, form closing, form closed and a
 * faulted loop clear it. Another button writes 100 generated 640x480 frames, each as raw BMP bytes
 * one after another, into a file with a .wmv name.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace IxsaVo
{
    public partial class FrmScreen : Form
    {
        /// <summary>
        /// Written by the UI thread and read by the background capture loop on every pass.
        /// </summary>
        public bool IsRunning;
        public FrmScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     抓图桌面
        /// </summary>
        public void TakeScreenShot()
        {
            //获取屏幕宽高
            var bounds = Screen.GetBounds(Point.Empty);
            // The size comes from the screen containing the origin and copying starts at the
            // origin, so only that monitor is captured.
            using var bitmap = new Bitmap(bounds.Width, bounds.Height);

            using (var g = Graphics.FromImage(bitmap))
            {
                //截图
                g.CopyFromScreen(Point.Empty, Point.Empty, bounds.Size);
            }

            var filePath = "c:\\Auto\\Images";
            // Ticks count 100-nanosecond steps, so shots taken at different moments get different
            // names.
            var imagepath = $"c:\\Auto\\Images\\Desk{DateTime.Now.Ticks}.png";
            if (!string.IsNullOrEmpty(txtFolderPath.Text))
            {
                filePath = txtFolderPath.Text;
                imagepath = $"{txtFolderPath.Text}\\Desk{DateTime.Now.Ticks}.png";
            }

            // CreateDirectory builds every missing folder in the path, and Save would throw
            // without the folder.
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);
            bitmap.Save(imagepath, ImageFormat.Png);
        }

        private void btnScreenCaptureWithInterval_Click(object sender, EventArgs e)
        {
            // Stops a second click from starting a second loop while one runs.
            if (IsRunning) return;
            IsRunning = true;
            Task.Run(() =>
            {
                // Stop and form closing clear this flag; the loop ends only after its current
                // sleep. An error that ends the loop clears it too, so the next click starts anew.
                while (IsRunning)
                    if (IsRunning)
                    {
                        // Invoke runs the capture on the UI thread, which owns the text box that
                        // TakeScreenShot reads, and blocks this thread until it finishes.
                        Invoke(new Action(() =>
                        {
                            var wasTopLevel = TopLevel;
                            TopLevel = false;
                            TakeScreenShot();
                            SendToBack();
                            TopLevel = wasTopLevel;
                        }));
                        var interval = 3;
                        // The box is read again on every pass, so an edit takes effect at the next
                        // pause. Text that is not a number gives 3 seconds, and "30" gives
                        // Sleep(30000). A value of 0 gives Sleep(0), so shots run back to back. A
                        // negative value such as -2 gives Sleep(-2000), which throws, and the
                        // faulted task then clears the flag.
                        if (!int.TryParse((string)Invoke(new Func<string>(() => txtInterval.Text)), out interval)) interval = 3;
                        Thread.Sleep(1000 * interval);
                    }
            }).ContinueWith(_ => IsRunning = false, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            IsRunning = false;
        }

        private void btnDeskTop_Click(object sender, EventArgs e)
        {
            TakeScreenShot();
        }

        private void DeskTopCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsRunning = false;
        }

        private void DeskTopCapture_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsRunning = false;
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // After the toggle, the button text names what the next click will do.
            TopMost = !TopMost;
            if (TopMost)
                btnTop.Text = "Back";
            else
                btnTop.Text = "Top";
        }

        private void btnSelectFOlder_Click(object sender, EventArgs e)
        {
            FolderBPath.ShowDialog();
            // SelectedPath is copied whatever the dialog returns. If it is empty, both capture
            // methods fall back to the default folder.
            txtFolderPath.Text = FolderBPath.SelectedPath;
        }

        private void txtFolderPath_TextChanged(object sender, EventArgs e)
        {
        }

        private void FrmScreen_Load(object sender, EventArgs e)
        {
            var r = Screen.GetWorkingArea(this);
            // Places the form in the bottom-right corner of the working area. For example, with a
            // right edge of 1920 and a form width of 846, x is 1074.
            Location = new Point(r.Right - Size.Width, r.Bottom - Size.Height);
        }

        private void btnVedio_Click(object sender, EventArgs e)
        {
            // 定义视频文件名和参数  
            // Like a screenshot, the video goes into the folder in the box, or the default one.
            var filePath = string.IsNullOrEmpty(txtFolderPath.Text) ? "C:\\Auto\\Images" : txtFolderPath.Text;
            // CreateDirectory does nothing when the folder already exists, so no exists check is
            // needed.
            Directory.CreateDirectory(filePath);
            var filename = $"{filePath}\\output{DateTime.Now.Ticks}.wmv";
            using (var fileStream = new FileStream(filename, FileMode.Create))
            {
                var videoWidth = 640;
                var videoHeight = 480;
                var frameRate = 30;
                // 创建视频写入流  
                var videoWriter = new VideoWriter(fileStream, videoWidth, videoHeight, frameRate); // 假设宽度640, 高度480, 帧率30fps  

                // The font is created once for all frames and disposed after the loop.
                using var font = new Font("Arial", 24);
                // 示例：向视频写入100帧图像  
                for (var i = 0; i < 100; ++i)
                    // 创建一个图像用于写入视频，这里仅为示例图像
                    using (var bitmap = new Bitmap(videoWidth, videoHeight))
                    {
                        // Each frame is black with the white text "Frame i" near the top-left
                        // corner.
                        using (var graphics = Graphics.FromImage(bitmap))
                        {
                            //清除窗口
                            graphics.Clear(Color.Black);
                            //绘制图形
                            graphics.DrawString($"Frame {i}", font, Brushes.White, new PointF(10, 10));
                        }

                        // 将图像帧写入视频流  
                        videoWriter.AddFrame(bitmap);
                    }

                // 关闭视频写入流  
                videoWriter.Close();
            }
        }

        #region VideoWriter

        public class VideoWriter : IDisposable
        {
            private readonly FileStream _fileStream;
            private int _frameRate;

            private int _height;

            private int _width;

            public VideoWriter(FileStream fileStream, int width, int height, int frameRate)
            {
                _fileStream = fileStream;
                _width = width;
                _height = height;
                _frameRate = frameRate;
            }

            public void AddFrame(Bitmap bitmap)
            {
                // 示例：将Bitmap作为视频帧写入文件(这里只是简单的转换Bitmap到字节数组，实际应用中可能需要更复杂的视频编码逻辑)
                using (var stream = new MemoryStream())
                {
                    // Every frame is saved as a complete BMP image with its own header. Frames are
                    // appended back to back with no container around them.
                    bitmap.Save(stream, ImageFormat.Bmp); // 或者根据需要选择合适的格式
                    var frameBytes = stream.ToArray();
                    _fileStream.Write(frameBytes, 0, frameBytes.Length); // 写入视频流（这里是示例，实际应用中可能需要考虑编码和同步）
                }
            }

            /// <summary>
            /// The stream also belongs to the caller's using block. A FileStream can be disposed
            /// again after Close without error.
            /// </summary>
            public void Close()
            {
                // 关闭文件流，完成视频写入
                _fileStream.Close();
            }

            public void Dispose()
            {
                _fileStream.Dispose();
            }
        }

        #endregion VideoWriter
    }
}
