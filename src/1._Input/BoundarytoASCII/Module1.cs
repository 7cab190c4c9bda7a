/*
 * Reads a binary boundary file named by the first command-line argument and writes it as text to
 * the file named by the second. Main loads a count, a border type string, a border coordinate and
 * that many x/y double pairs into a BOUNDOBJ. While loading, it tracks each axis's minimum and
 * maximum and prints both ranges to the console. It then writes the header one value per line,
 * each vertex as "x;y", and a closing blank line.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace ConsoleApplication1
{
    [StandardModule]
    internal sealed class Module1
    {
        private static StreamWriter GeomstreamWriter;
        private static string fileout;
        private static string filein = string.Empty;

        [STAThread]
        public static void Main()
        {
            Interaction.MsgBox("Hello World!", MsgBoxStyle.OkOnly, null);
            // Index 0 holds the program path, so the input and output paths sit at 1 and 2; with
            // fewer arguments this throws IndexOutOfRangeException.
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            filein = commandLineArgs[1];
            fileout = commandLineArgs[2];
            // Minimums start high and maximums start low so the first vertex sets both; with NumV
            // 0 the loop never runs and each printed delta is -2e8.
            double initialExtent = 100000000.0;
            BCOORD bc;
            double xmin = initialExtent;
            double xmax = -initialExtent;
            double ymin = initialExtent;
            double ymax = -initialExtent;
            BOUNDOBJ bounds = new BOUNDOBJ();
            BinaryReader StreamXYZReader = new BinaryReader(File.Open(filein, FileMode.Open));
            try
            {
                // The read order fixes the input layout: Int32 count, length-prefixed string,
                // double, then NumV pairs of doubles; a file that ends early throws
                // EndOfStreamException.
                bounds.NumV = StreamXYZReader.ReadInt32();
                bounds.BorderType = StreamXYZReader.ReadString();
                bounds.BorderCoord = StreamXYZReader.ReadDouble();
                bounds.BcoordList = new List<BCOORD>();
                // A count of 3 gives endIndex 2, so indices 0 to 2 run; a count of zero or less
                // skips the loop entirely.
                int endIndex = checked(bounds.NumV - 1);
                int i = 0;
                while (i <= endIndex)
                {
                    bc = new BCOORD();
                    bc.xc = StreamXYZReader.ReadDouble();
                    bc.yc = StreamXYZReader.ReadDouble();
                    bounds.BcoordList.Add(bc);
                    if (bc.xc < xmin)
                    {
                        xmin = bc.xc;
                    }
                    if (bc.xc > xmax)
                    {
                        xmax = bc.xc;
                    }
                    if (bc.yc < ymin)
                    {
                        ymin = bc.yc;
                    }
                    // When yc does not exceed ymax the counter advances here and the ymax update
                    // below is skipped, so both paths step i exactly once.
                    if (bc.yc <= ymax)
                    {
                        i = checked(i + 1);
                        continue;
                    }
                    ymax = bc.yc;
                    i = checked(i + 1);
                }
            }
            finally
            {
                StreamXYZReader.Dispose();
            }
            Console.WriteLine("xmin xmax deltax: " + Conversions.ToString(xmin) + " " + Conversions.ToString(xmax) + " " + Conversions.ToString(xmax - xmin));
            Console.WriteLine("ymin ymax deltay: " + Conversions.ToString(ymin) + " " + Conversions.ToString(ymax) + " " + Conversions.ToString(ymax - ymin));
            GeomstreamWriter = new StreamWriter(fileout, false);
            GeomstreamWriter.WriteLine(bounds.NumV);
            GeomstreamWriter.WriteLine(bounds.BorderType);
            GeomstreamWriter.WriteLine(bounds.BorderCoord);
            foreach (BCOORD current in bounds.BcoordList)
            {
                GeomstreamWriter.WriteLine(Conversions.ToString(current.xc) + ";" + Conversions.ToString(current.yc));
            }
            GeomstreamWriter.WriteLine("");
            GeomstreamWriter.Close();
        }

        /// <summary>
        /// Swaps separators: "1,5;2,5" becomes "1.5;2.5" and then "1.5,2.5"; the comma step must
        /// run first or the commas made from semicolons would also turn into dots.
        /// </summary>
        public static string ConvLocal(string outstr)
        {
            string a = outstr.Replace(",", ".");
            return a.Replace(";", ",");
        }

        /// <summary>
        /// Keeps the index of the last dot seen and returns the text before it, so "tile.a.bin"
        /// gives "tile.a"; a name with no dot comes back whole because e stays at Length.
        /// </summary>
        public static string Tilename(string nomefile)
        {
            int e = nomefile.Length;
            int endIndex = checked(nomefile.Length - 1);
            int i = 0;
            while (i <= endIndex)
            {
                char Achar = Conversions.ToChar(nomefile.Substring(i, 1));
                if (Operators.CompareString(Conversions.ToString(Achar), ".", false) == 0)
                {
                    e = i;
                }
                i = checked(i + 1);
            }
            return nomefile.Substring(0, e);
        }

        public class BCOORD
        {
            public double xc;
            public double yc;
        }

        public class BOUNDOBJ
        {
            public int NumV;
            public string BorderType;
            public double BorderCoord;
            public List<BCOORD> BcoordList;
        }
    }
}
