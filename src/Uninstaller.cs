using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

class Uninstaller
{
    [STAThread]
    static void Main()
    {
        try
        {
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            // The script is looked up in the folder holding this executable, not the working
            // directory, so the launch location does not matter.
            string psFile = Path.Combine(exeDir, "uninstall.ps1");

            if (!File.Exists(psFile))
            {
                MessageBox.Show("找不到卸载脚本，卸载已失败。\n请手动删除安装目录。", "办好事 卸载", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Button2 makes No the default, so pressing Enter cancels the uninstall.
            DialogResult r = MessageBox.Show("确定要卸载 办好事 吗？\n\n卸载将删除安装目录、桌面/开始菜单快捷方式，\n并清除开机自启动设置。", "办好事 卸载", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (r != DialogResult.Yes) return;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "powershell.exe";
            // The script path is quoted so folders with spaces still work, and Bypass lets the
            // script run under the machine's execution policy.
            psi.Arguments = "-NoProfile -ExecutionPolicy Bypass -WindowStyle Hidden -File \"" + psFile + "\"";
            psi.CreateNoWindow = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            // The script is not waited on, so this process ends right after starting it.
            Process.Start(psi);
        }
        catch (Exception ex)
        {
            // Any failure in the steps above, such as PowerShell not starting, ends here with the
            // exception message.
            MessageBox.Show("卸载启动失败: " + ex.Message, "办好事 卸载", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
