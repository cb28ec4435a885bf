/*
 * Joins an exception and all its inner exceptions into one message string.
 */
using System;

namespace EnovaProvider
{
    public class ExceptionTools
    {
        public static string GetAllMessages(Exception ex)
        {
            string content = "";
            while (true)
            {
                // Each message gets a leading space, so messages "A" then "B" give " A B".
                content += " " + ex.Message;
                if (ex.InnerException != null)
                    ex = ex.InnerException;
                else
                    break;
            }
            return content;
        }
    }
}
