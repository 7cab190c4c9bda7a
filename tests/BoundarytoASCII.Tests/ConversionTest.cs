/*
 * Writes a small binary boundary file to a temporary folder, then runs the built program on it and
 * checks what it prints and the text file it writes. While waiting for the program to exit, the
 * test presses Return in every window named BoundarytoASCII, so a message box never blocks it.
 * ProgramPath finds the executable, and Run starts a helper and returns its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BoundarytoASCII.Tests
{
    // Runs the built BoundarytoASCII.exe under Mono, as a user does, and answers its message box
    // with xdotool; needs a display (the README's test command gives one with xvfb-run).
    public class ConversionTest
    {
        [Fact]
        public void ConvertsBoundaryToTextAndPrintsExtents()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string input = Path.Combine(dir, "boundary.bin");
            string output = Path.Combine(dir, "boundary.txt");
            using (var writer = new BinaryWriter(File.Create(input)))
            {
                // The Int32 4 matches the four coordinate pairs written below, after a
                // BinaryWriter length-prefixed string and a double.
                writer.Write(4);
                writer.Write("closed");
                writer.Write(12.5);
                // ymin, xmin, xmax and ymax each come from another vertex
                foreach (double coordinate in new[] { 1.0, -1.5, -3.25, 2.0, 4.0, 5.0, 0.5, 7.75 })
                    writer.Write(coordinate);
            }

            var start = new ProcessStartInfo("mono", new[] { ProgramPath(), input, output }) { RedirectStandardOutput = true };
            // This likely makes Mono print numbers with a point as the decimal separator, which
            // the expected strings use.
            start.Environment["LC_ALL"] = "C";
            using Process program = Process.Start(start);
            // Waits 500 ms at a time and kills the program after 60 failed waits, about 30
            // seconds. Return is sent on every round because the box may appear late.
            for (int tries = 0; !program.WaitForExit(500); tries++)
            {
                if (tries == 60)
                {
                    program.Kill();
                    Assert.Fail("BoundarytoASCII did not end after its message box was answered");
                }
                foreach (string window in Run("xdotool", "search", "--name", "BoundarytoASCII").Split('\n', StringSplitOptions.RemoveEmptyEntries))
                    Run("xdotool", "key", "--window", window, "Return");
            }

            Assert.Equal(0, program.ExitCode);
            // The x values 1, -3.25, 4 and 0.5 give min -3.25, max 4 and delta 7.25. The y values
            // -1.5, 2, 5 and 7.75 give -1.5, 7.75 and 9.25.
            Assert.Equal(new[] { "xmin xmax deltax: -3.25 4 7.25", "ymin ymax deltay: -1.5 7.75 9.25" },
                program.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries));
            // Each vertex is written as "x;y", and the file ends with an empty line.
            Assert.Equal(new[] { "4", "closed", "12.5", "1;-1.5", "-3.25;2", "4;5", "0.5;7.75", "" },
                File.ReadAllLines(output));
        }

        static string Run(string file, params string[] arguments)
        {
            // Only standard output is returned; standard error is redirected so it stays out of
            // the test's output.
            var start = new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true, RedirectStandardError = true };
            using Process process = Process.Start(start);
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }

        static string ProgramPath()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs one parent at a time until it finds the repository folder that holds
            // src/1._Input.
            while (!Directory.Exists(Path.Combine(dir.FullName, "src", "1._Input")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "src", "1._Input", "BoundarytoASCII", "bin", "Debug", "net48", "BoundarytoASCII.exe");
        }
    }
}
