namespace PrisaRel.ZenratiaService.Models
{
    // ReSharper disable InconsistentNaming
    public class StatResult
    {
        /// <summary>
        /// Message text returned by the bonus-miles service.
        /// </summary>
        public string Message { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
