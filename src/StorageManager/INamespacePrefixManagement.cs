/*
 * Maps prefixes to namespaces and back; one namespace may have several prefixes.
 */
namespace StorageManager
    {
    public interface INamespacePrefixManagement
        {
        string[ ] LookupPrefix( string ns );

        bool AddPrefix( string prefix, string ns );

        string LookupNamespace( string prefix );
        }
    }
