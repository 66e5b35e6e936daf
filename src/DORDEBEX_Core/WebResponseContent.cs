/*
 * Result object for service calls, with chainable OK and Error methods.
 */
namespace DORDEBEX_Core
{
    public class WebResponseContent
    {
        /// <summary>
        /// Each access creates a new object, so chained calls never share state.
        /// </summary>
        public static WebResponseContent Instance => new WebResponseContent();

        public bool Status { get; set; }

        public string Message { get; set; }

        public WebResponseContent OK()
        {
            Status = true;
            return this;
        }

        public WebResponseContent Error(string message)
        {
            Status = false;
            Message = message;
            return this;
        }
    }
}
