using System.Data.Entity.Core.Objects;

namespace ObbeNor.SP2013.ContactsAppAutoHosted.EF
{
    /// <summary>
    /// A contact of the app database.
    /// </summary>
    public class Contact
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// The app database's contacts, through the ContactsModel mapping.
    /// </summary>
    public class ContactEntities : ObjectContext
    {
        private ObjectSet<Contact> contacts;

        public ContactEntities(string connectionString) : base(connectionString, "ContactEntities")
        {
        }

        public ObjectSet<Contact> Contacts
        {
            get { return contacts ?? (contacts = CreateObjectSet<Contact>("Contacts")); }
        }
    }
}
