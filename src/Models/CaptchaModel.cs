/*
 * Carries two string values for a captcha: a code and a data field.
 */
namespace evdedex.Models
{
    public class CaptchaModel
    {
        public string CaptchaCode { get; set; }
        public string CaptchaByteData { get; set; }
    }
}
