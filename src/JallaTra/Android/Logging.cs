namespace JallaTra.Android
{
    public static class Logging
    {
        /// <summary>
        /// The tag, then the stack trace, each on its own line; callers append the message.
        /// </summary>
        public static string GetStackTrace(System.Exception ex, string tag)
        {
            return tag + "\n" + ex.StackTrace + "\n";
        }
    }
}
