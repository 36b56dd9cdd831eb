/*
 * Holds a shared JWT token and server address that all callers read and write.
 */
using Flurl;

namespace NorviMex.Core.Models
{
    public static class Config
    {
        public static string JwtToken { get; set; }
        public static Url Servidor { get; set; }
    }
}
