/*
 * Names the HTTP method that Web.SendWebRequest uses: GET, or POST with a form body.
 */
namespace PrivoRix
{
    public enum SendType
    {
        GET,
        POST
    }
}
