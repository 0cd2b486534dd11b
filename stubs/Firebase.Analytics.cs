// Stand-in for Firebase Analytics: the menu only names the namespace, so it is bare.
namespace Firebase.Analytics
{
}
