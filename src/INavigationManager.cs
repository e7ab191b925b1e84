/*
 * NavigationStep lists PREPARE plus four page moves for NavigateTo; PrepareNavigation is a
 * separate call.
 */
namespace IXRARIO.Expert.Remote
{
    internal enum NavigationStep
    {
        PREPARE,
        FIRST_PAGE,
        PREVIOUS_PAGE,
        NEXT_PAGE,
        LAST_PAGE,
    }

    internal interface INavigationManager
    {
        void PrepareNavigation();

        void NavigateTo(NavigationStep step);
    }
}
