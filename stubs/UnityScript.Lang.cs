// Stand-in for the UnityScript.Lang builtin that src/gameController.cs calls; UnityScript.Lang is
// not served by any registry here.
namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt(string value) {
			return int.Parse(value);
		}
	}
}
