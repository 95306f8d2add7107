/*
 * Request body for calls that need only the skin's id.
 */
namespace WelmeRa.Models
{
    public class CommonFilter
    {
        public int SkinId { get; set; }
    }
}
