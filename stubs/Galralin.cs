// Stand-in for the Galralin framework: the core helpers that the IdentityDevice module calls.
using System;
using System.Collections.Generic;

namespace Ixtetor.Galralin;

public static class Check
{
    public static T NotNull<T>(T value, string parameterName)
    {
        if (value == null)
        {
            throw new ArgumentNullException(parameterName);
        }
        return value;
    }
}

public class GalralinException : Exception
{
    public GalralinException(string message)
        : base(message)
    {
    }
}

public class DisposeAction<T> : IDisposable
{
    private readonly Action<T> _action;
    private readonly T _parameter;

    public DisposeAction(Action<T> action, T parameter)
    {
        _action = action;
        _parameter = parameter;
    }

    public void Dispose()
    {
        _action(_parameter);
    }
}

public static class GalralinStringExtensions
{
    public static bool IsNullOrWhiteSpace(this string str)
    {
        return string.IsNullOrWhiteSpace(str);
    }
}

public static class GalralinCollectionExtensions
{
    public static bool AddIfNotContains<T>(this ICollection<T> source, T item)
    {
        if (source.Contains(item))
        {
            return false;
        }
        source.Add(item);
        return true;
    }
}
