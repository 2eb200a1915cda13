/*
 * User control that creates AES and RSA key files by running external command-line tools from
 * relative paths. Results go into export folders the user picks. Drop-down menus set the key size:
 * each menu click updates both a mode field and the button text, and the generate handlers choose
 * arguments by reading that text. AES generation is one tool call. RSA generation runs four
 * processes in order: OpenSSL creates a private key, OpenSSL dumps it as text, a pattern tool
 * reads that text and its output is saved, and a final tool runs on the export folder. Each run
 * blocks the handler until the child process finishes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace PeldaLor.Views.Dialogs
{
    /// <summary>
    /// SecureBootKeysGen.xaml 的互動邏輯
    /// </summary>
    public partial class SecureBootKeysGen : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Key sizes the menus choose between. The generate handlers select by button text rather
        /// than by these fields.
        /// </summary>
        private enum AESMode
        {
            AES128,
            AES256
        }
        private enum RsaMode
        {
            RSA2048,
            RSA3072
        }

        AESMode aesMode;
        RsaMode rsamode;
        bool IsRandomGen;

        public SecureBootKeysGen()
        {
            InitializeComponent();
            
            // Menu clicks are attached as routed-event handlers. The fields below start at AES256
            // and RSA3072.
            MenuItemAes256.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(Aes256Click));

            MenuItemRsa2048.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(Rsa2048Click));

            MenuItemRsa3072.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(Rsa3072Click));
            aesMode = AESMode.AES256;
            rsamode = RsaMode.RSA3072;
            IsRandomGen = true;
        }

        /// <summary>
        /// Wraps a path in double quotes for a command line. Embedded quotes are removed first. A
        /// trailing backslash is doubled so it does not escape the closing quote under Windows
        /// argument parsing: C:\out\ becomes "C:\out\\".
        /// </summary>
        private static string QuoteArg(string value)
        {
            value = value.Replace("\"", "");
            if (value.EndsWith("\\"))
                value += "\\";
            return "\"" + value + "\"";
        }

        private void Aes128Click(object sender, RoutedEventArgs e)
        {
            AesGenModeBtn.Content = "AES128";
            aesMode = AESMode.AES128;
        }

        private void Aes256Click(object sender, RoutedEventArgs e)
        {
            AesGenModeBtn.Content = "AES256";
            aesMode = AESMode.AES256;
        }

        private void Rsa2048Click(object sender, RoutedEventArgs e)
        {
            RsaGenModeBtn.Content = "RSA2048";
            rsamode = RsaMode.RSA2048;
        }

        private void Rsa3072Click(object sender, RoutedEventArgs e)
        {
            RsaGenModeBtn.Content = "RSA3072";
            rsamode = RsaMode.RSA3072;
        }

        private void AesGenModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Opens the size menu directly under its button. The menu items then call the Aes/Rsa
            // click handlers.
            AesGenModeMenu.PlacementTarget = AesGenModeBtn;
            AesGenModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            AesGenModeMenu.IsOpen = true;
        }

        private void RsaModeBtn_Click(object sender, RoutedEventArgs e)
        {
            RsaGenModeMenu.PlacementTarget = RsaGenModeBtn;
            RsaGenModeMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            RsaGenModeMenu.IsOpen = true;
        }

        private void RandomGen_Click(object sender, RoutedEventArgs e)
        {

        }

        private void KeyIn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void AesKeyExportPath_Click(object sender, RoutedEventArgs e)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            DialogResult dr = folderDialog.ShowDialog();
            // Fills the path box that the generate handler tests for emptiness.
            AesExportPath.Text = folderDialog.SelectedPath.ToString();
        }

        private void RsaKeyExportPath_Click(object sender, RoutedEventArgs e)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            DialogResult dr = folderDialog.ShowDialog();
            RsaExportPath.Text = folderDialog.SelectedPath.ToString();
        }

        private void AesGenKeyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (AesExportPath.Text == "")
            {
                System.Windows.MessageBox.Show("Please specify AES key export path");
                return;
            }
            const string cmd = @".\Scripts\Gen_AES_OEM_key.exe";
            
            string arg = "";
            // Example: with AES256 shown and path C:\keys, the tool receives aes256 "C:\keys".
            if (AesGenModeBtn.Content.ToString() == "AES256")
                arg = "aes256 " + QuoteArg(AesExportPath.Text.ToString());
            else
                arg = "aes128 " + QuoteArg(AesExportPath.Text.ToString());
            

            Process myProcess = new Process();
            ProcessStartInfo myProcessStartInfo = new ProcessStartInfo(cmd, arg);
            myProcess.StartInfo = myProcessStartInfo;
            // WaitForExit keeps the finished message from appearing until the tool has ended.
            myProcess.Start();
            myProcess.WaitForExit();
            myProcess.Close();

            System.Windows.MessageBox.Show("Gen AES key finished");
        }

        private void RsaGenKeyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (RsaExportPath.Text == "")
            {
                System.Windows.MessageBox.Show("Please specify RSA key export path");
                return;
            }

            string cmd, gen_rsa_pattern, keytextname, argbit;
            string gen_rsa_patter_PRIVEVIO_file;

            // Gives the chained variables a definite value; each branch below assigns all five
            // strings.
            cmd = gen_rsa_pattern = keytextname = argbit = "";
            if (RsaGenModeBtn.Content.ToString() == "RSA2048")
            {
                // The key is written as KEY in the export folder. Both later OpenSSL and pattern
                // steps read from it or from its KEY.text dump, so these three commands must run
                // in this order.
                cmd = @"genrsa -out " + QuoteArg(RsaExportPath.Text + @"\KEY") + " 2048";
                gen_rsa_patter_PRIVEVIO_file = @"rsa -text -in " + QuoteArg(RsaExportPath.Text + @"\KEY") + " -out " + QuoteArg(RsaExportPath.Text + @"\KEY.text");
                gen_rsa_pattern = @"--key " + QuoteArg(RsaExportPath.Text + @"\KEY.text") + @" --msg .\Scripts\msg2048.dat --binary";
                keytextname = "/RSA2048.text";
                // The trailing space separates the bit count from the quoted folder when the final
                // command line is built.
                argbit = "2048 ";
            }                
            else
            {
                cmd = @"genrsa -out " + QuoteArg(RsaExportPath.Text + @"\KEY") + " 3072";
                gen_rsa_patter_PRIVEVIO_file = @"rsa -text -in " + QuoteArg(RsaExportPath.Text + @"\KEY") + " -out " + QuoteArg(RsaExportPath.Text + @"\KEY.text");
                gen_rsa_pattern = @"--key " + QuoteArg(RsaExportPath.Text + @"\KEY.text") + @" --msg .\Scripts\msg3072.dat --binary";
                keytextname = "/RSA3072.text";
                argbit = "3072 ";
            }               

            try {
                ProcessStartInfo myProcessStartInfo;
                Process myProcess = new Process();
                

                // Runs OpenSSL's genrsa. A nonzero exit code stops the sequence before any later
                // step reads a missing KEY file.
                myProcessStartInfo = new ProcessStartInfo(@".\OpenSSL-Win32\bin\openssl.exe", cmd );
                myProcess.StartInfo = myProcessStartInfo;
                myProcess.Start();
                myProcess.WaitForExit();
                int genExitCode = myProcess.ExitCode;
                myProcess.Close();
                if (genExitCode != 0)
                {
                    System.Windows.MessageBox.Show("Gen RSA key failed");
                    return;
                }

                // Dumps the private key in readable text to KEY.text, the input for the pattern
                // tool. A nonzero exit code again aborts.
                myProcessStartInfo = new ProcessStartInfo(@".\OpenSSL-Win32\bin\openssl.exe", gen_rsa_patter_PRIVEVIO_file);
                Process myProcess2 = new Process();
                myProcess2.StartInfo = myProcessStartInfo;
                myProcess2.Start();
                myProcess2.WaitForExit();
                if (myProcess2.ExitCode != 0)
                {
                    System.Windows.MessageBox.Show("Gen RSA key failed");
                    return;
                }

                myProcessStartInfo = new ProcessStartInfo(@".\Scripts\gen_rsa_pattern.exe", gen_rsa_pattern);
                // Reading StandardOutput requires UseShellExecute false. With it true, starting a
                // process with redirection throws.
                myProcessStartInfo.UseShellExecute = false;
                myProcessStartInfo.RedirectStandardOutput = true;
                myProcessStartInfo.RedirectStandardError = true;
                myProcessStartInfo.CreateNoWindow = false;
                Process myProcess3 = new Process();
                myProcess3.StartInfo = myProcessStartInfo;
                myProcess3.Start();
                // ReadToEnd returns only once the tool closes its output, so the whole pattern
                // text is captured before it is saved.
                string result = myProcess3.StandardOutput.ReadToEnd(); //拿出執行exe的輸出值
                // The file name is the export path with keytextname appended. For example, C:\keys
                // becomes C:\keys/RSA3072.text. The StreamWriter overwrites any existing file
                // because append is false.
                using (StreamWriter sw = new StreamWriter(Path.Combine(RsaExportPath.Text + keytextname), false))
                {
                    sw.WriteLine(result);
                }

                Process myProcess4 = new Process();
                // The last tool gets the bit count and the quoted export folder. Example: 3072
                // "C:\keys".
                ProcessStartInfo myProcessStartInfo2 = new ProcessStartInfo(@".\Scripts\Gen_RSA_KEY.exe", argbit + QuoteArg(RsaExportPath.Text));
                myProcessStartInfo2.WindowStyle = ProcessWindowStyle.Hidden;
                myProcessStartInfo2.RedirectStandardOutput = true;
                myProcessStartInfo2.UseShellExecute = false;
                myProcess4.StartInfo = myProcessStartInfo2;

                try
                {
                    StringBuilder stdOut = new StringBuilder(); ;
                    myProcess4.Start();
                    // Each ReadToEnd blocks until the stream closes, so normally a single pass
                    // collects everything and the loop ends once the process has exited.
                    while (!myProcess4.HasExited)
                    {
                        stdOut.Append(myProcess4.StandardOutput.ReadToEnd());
                    }
                    string output = stdOut.ToString();
                    myProcess4.Close();
                }
                catch(Exception X)
                {
                    System.Windows.MessageBox.Show(X.ToString());
                    return;
                }
            }catch(Exception X)
            {
                // Catches exceptions from any earlier step, for example Start failing on a missing
                // OpenSSL or script executable, or a file write error. The exception text is
                // shown.
                System.Windows.MessageBox.Show(X.ToString());
                return;
            }

            System.Windows.MessageBox.Show("Gen RSA key finished");
        }
    }
}
