// Stand-in for the Boo.Lang runtime helpers that src/gameController.cs calls; Boo.Lang is not
// served by any registry here.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(object lhs, object rhs) {
			return string.Concat(lhs, rhs);
		}
		public static bool EqualityOperator(object lhs, object rhs) {
			return object.Equals(lhs, rhs);
		}
		public static int UnboxInt32(object value) {
			return (int)value;
		}
	}
}
