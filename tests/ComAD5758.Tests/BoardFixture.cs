using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ComAD5758;
using Xunit;

/// <summary>
/// Starts the board stand-in (stubs/Board) on its own port and connects an AD5758Client to it,
/// as the GUI does; keeps the lines the board prints.
/// </summary>
public class BoardFixture : IDisposable
{
    public const string Port = "/dev/ttyUSB31";
    public readonly AD5758Client Client = new AD5758Client();
    public readonly List<string> Lines = new List<string>();
    readonly Process board;

    public BoardFixture()
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Board.exe");
        board = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
        board.OutputDataReceived += (s, e) => { lock (Lines) Lines.Add(e.Data ?? ""); };
        board.Start();
        board.BeginOutputReadLine();
        WaitForLine("AD5758 board stand-in on");
        Client.Connect(Port, "1500000", "8", "2", "None");
    }

    public int LineCount { get { lock (Lines) return Lines.Count; } }

    /// <summary>Types a command on the board's console and waits for its answer.</summary>
    public void Console(string command, string answer)
    {
        int from = LineCount;
        board.StandardInput.WriteLine(command);
        WaitForLine(answer, from);
    }

    void WaitForLine(string start, int from = 0)
    {
        for (int i = 0; i < 200; i++, Thread.Sleep(50))
            lock (Lines)
                if (Lines.FindIndex(from, l => l.StartsWith(start)) >= 0)
                    return;
        throw new TimeoutException("board stand-in did not print " + start);
    }

    public void Dispose()
    {
        Client.Disconnect();
        board.StandardInput.WriteLine("quit");
        if (!board.WaitForExit(5000))
            board.Kill();
    }
}

[CollectionDefinition("board")]
public class BoardCollection : ICollectionFixture<BoardFixture>
{
}
