/*
 * Holds a user's id, role, e-mail, display name, default center and access token, each kept as a
 * string.
 */
namespace KontactInterface
{
    public class UserAuthModel
    {
        public string user_id { get; set; }
        public string role_id { get; set; }
        public string email { get; set; }
        public string display_name { get; set; }
        public string default_center { get; set; }
        public string access_token  { get; set; }
    }
}
