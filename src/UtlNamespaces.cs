// Utl.cs names these namespaces in using lines; nothing in them is used.
namespace BIO {
}

namespace com.lia.util {
}
