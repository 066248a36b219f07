/*
 * Swaps in a new executable and restarts it: it waits up to about five seconds for processes
 * matching the target's name to exit, overwrites the target with the new file, then launches it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

class Program
{
    static void Main(string[] args)
    {

        Console.WriteLine( "updating start...");
        // Both paths are needed, so the updater pauses ten seconds to keep the message on screen,
        // then quits.
        if (args.Length < 2)
        {
            Console.WriteLine("参数不足，无法更新。");
            Thread.Sleep(10000);
            return;
        }

        string targetExe = args[0];        // 原程序路径
        string newFile = args[1];          // 新版程序路径

        Console.WriteLine("Wait main programe quit...");

        // Process names have no extension, so the target's file name is stripped to match them.
        string exeName = Path.GetFileNameWithoutExtension(targetExe);

        for (int i = 0; i < 50; i++) // 最多等待 5 秒
        {
            if (Process.GetProcessesByName(exeName).Length == 0)
                break;
            Thread.Sleep(100);
        }

        try
        {
            Console.WriteLine("Replacing...");

            // 替换文件
            File.Move(newFile, targetExe, true);

            Console.WriteLine("Start New Exe...");

            // 重启主程序
            Process.Start(targetExe);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Update Failed：" + ex.ToString());
        }

        Thread.Sleep(1000);
    }
}
