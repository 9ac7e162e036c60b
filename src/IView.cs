/*
 * Contract for a view that has a parent view and can be shown, closed, enabled or disabled.
 */
namespace Konverter
{
    public interface IView
    {
        IView SzuloView { get; set; }

        void Megjelenit();

        void Bezar();

        void Engedelyez();

        void Letilt();
    }
}
