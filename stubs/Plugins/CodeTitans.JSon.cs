// Stand-in for the third-party CodeTitans JSON library: UISWMissionPopup names its namespace in a
// using and calls nothing from it, so the namespace is empty.
namespace CodeTitans.JSon
{
}
