/*
 * Joins the command-line arguments with spaces and prints the text converted to Latin, then to
 * Cyrillic.
 */
using System;

namespace SerbianAlphabetsConverter.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string text = string.Join(" ", args);
            Console.WriteLine(SerbianAlphabetsConverter.CyrilicToLatin(text));
            Console.WriteLine(SerbianAlphabetsConverter.LatinToCyrilic(text));
        }
    }
}
