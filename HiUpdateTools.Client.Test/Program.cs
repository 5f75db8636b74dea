/*
 * Unless "/noupdate" is among the arguments, compares this assembly's version through
 * ClientConfig.xml and, when Check returns true, calls RunUpdate and leaves Main.
 */
using System;
using System.Linq;
using System.Reflection;
using HiUpdateTools.Client.Win;

namespace HiUpdateTools.Client.Test
{
    class Program
    {
        public static string[] Args { get; set; }

        static void Main(string[] args)
        {
            Args = args;
            if (!Args.Contains("/noupdate"))
            {
                using (var update = new UpdateChecker("ClientConfig.xml", typeof(Program).Assembly.GetName().Version))
                {
                    if (update.Check())
                    {
                        update.RunUpdate();
                        // Returning right after RunUpdate ends Main without further work.
                        return;
                    }
                }
            }
        }
    }
}
