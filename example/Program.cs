/*
 * Runs from the command line: a first argument that parses as a short registers the remaining
 * arguments as library folders of that type and prints the list and error text, otherwise the four
 * arguments fetch and print a web page.
 */
using System;
using System.Linq;
using easypc;
using epcLibList;

class Program
{
    static void Main(string[] args)
    {
        if (short.TryParse(args[0], out short libType))
        {
            ApplicationClass.Register(libType, args.Skip(1).ToArray());
            Console.WriteLine(LibraryList.getlib(libType));
            Console.WriteLine(LibraryList.geterror());
        }
        else
            Console.WriteLine(WebPageLoader.LoadHttpPageWithBasicAuthentication(args[0], args[1], args[2], args[3]));
    }
}
