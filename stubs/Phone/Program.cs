// Stand-in for the phone: runs the app on a console, one command a line (see the README).
using System;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            var host = new PhoneHost();
            host.Start();
            Console.Write(host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!host.Execute(line))
                {
                    return;
                }
                Console.Write(host.Screen());
            }
            host.Close();
        }
    }
}
