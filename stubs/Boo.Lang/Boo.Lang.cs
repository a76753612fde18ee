// Stand-in for the runtime of the engine's old script language: part 001 names its namespace in
// a using line and uses nothing from it, so the namespace is declared and holds nothing.
namespace Boo.Lang
{
}
