// Stand-in for the Boo runtime, which no registry serves: only the coercion that testmsg calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		public static object Coerce (object value, Type toType) {
			return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
	}
}
