// Utl.cs has `using BIO;` and `using com.lia.util;`. A using directive needs the namespace to exist,
// and a namespace with no type in it does not exist in C#, so each gets one unused internal type.
namespace BIO {
	internal static class BIONamespace {
	}
}

namespace com.lia.util {
	internal static class UtilNamespace {
	}
}
