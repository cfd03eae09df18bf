/*
 * Record of one property's local and server values for an identified item; every field defaults to
 * empty.
 */
namespace DataObjects
{
   public class MatchMismatch
    {
        public string identification = "";
        public string property_name = "";
        public string local_value = "";
        public string server_value = "";
    }
}
