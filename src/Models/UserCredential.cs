/*
 * Read-only pair of user name and password, stored as given with no validation.
 */
namespace SolraDex.ESuite.PbD.TsId.Models
{
	public class UserCredential
	{
		public UserCredential(string name, string password)
		{
            this.Name = name;
            this.Password = password;
		}

		public string Name { get; private set; }
		public string Password { get; private set; }
	}
}
