/*
 * Four version members numbered 0–3; each number is the member's position, not the digits in its
 * name.
 */
namespace TomShane.Velratec
{
	enum SqlVersion
	{
		Version20 = 0,
		Version30 = 1,
		Version35 = 2,
		Version40 = 3
	}
}
