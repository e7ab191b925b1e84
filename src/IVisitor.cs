namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Marks a visitor. Visitable.Accept finds its Visit overloads at run time, so the interface
    /// declares none.
    /// </summary>
    internal interface IVisitor
    {
    }

    /// <summary>
    /// Marks a visitor whose Visit overloads return R.
    /// </summary>
    internal interface IVisitor<R>
    {
    }

    /// <summary>
    /// Marks an object that a visitor can visit through the Visitable.Accept extensions.
    /// </summary>
    internal interface IVisitable
    {
    }
}
