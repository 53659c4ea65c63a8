// Stand-in for the maker's LexunDesigns.GetEnvVariables: the one variable CookieMonster reads.
using System;

namespace LexunDesigns.GetEnvVariables
{
    public class ldGetEnvVariablesCls
    {
        public string USERPROFILE
        {
            get { return Environment.GetEnvironmentVariable("USERPROFILE"); }
        }
    }
}
