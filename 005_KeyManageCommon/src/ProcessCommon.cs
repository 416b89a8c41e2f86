/*
 * Runs one command line through the shell named by the ComSpec variable with "/c", hidden,
 * blocking until it ends and returning its exit code.
 */
using System;
using System.Diagnostics;

namespace KeyManageCommon
{
    public class ProcessCommon
    {
        /// <summary>
        /// コマンドを実行する。
        /// </summary>
        /// <param name="command"></param>
        public int ExecCmd(String command)
        {
            int exitCode = 0;
            //cmdのオプション設定
            var startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");
            startInfo.CreateNoWindow = true;
            // CreateNoWindow only takes effect when UseShellExecute is false.
            startInfo.UseShellExecute = false;
            startInfo.Arguments = "/c " + command;

            try
            {
                //管理コマンドを実行
                using (Process proc = Process.Start(startInfo))
                {
                    // There is no timeout, so a command that never exits blocks the caller.
                    proc.WaitForExit();
                    exitCode = proc.ExitCode;
                }
            }
            catch (Exception e)
            {
                // Only the message of the original exception is carried over.
                throw new Exception("コマンド実行時にエラーが発生しました。[" + e.Message + "]");

            }
            return exitCode;
        }

    }
}
