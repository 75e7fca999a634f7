using System;
using System.IO;
using System.Windows.Forms;

namespace SystemControls.Common
{
    /// <summary>
    /// Stand-in for the video player, which is not part of this project: it plays nothing. It looks
    /// for cache/packExam/&lt;sign&gt;/resources/video/&lt;resId&gt;.* under the program folder and
    /// throws when there is none; otherwise it is a window that names the video file.
    /// </summary>
    public class ProblemSyn : Form
    {
        public ProblemSyn(string resId, string sign)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache", "packExam", sign, "resources", "video");
            string[] files = Directory.GetFiles(dir, resId + ".*");
            if (files.Length == 0)
            {
                throw new FileNotFoundException("no video", resId);
            }
            Label label1 = new Label();
            label1.Dock = DockStyle.Fill;
            label1.Name = "label1";
            label1.Text = Path.GetFileName(files[0]);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(label1);
            this.Name = "ProblemSyn";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "视频讲解";
        }
    }
}
