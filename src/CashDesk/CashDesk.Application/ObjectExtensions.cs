using System.Diagnostics.CodeAnalysis;

namespace CashDesk;

public static class ObjectExtensions
{
    public static bool IsNull([NotNullWhen(false)] this object? value) => value is null;

    public static bool IsNullOrEmpty([NotNullWhen(false)] this Guid? value) => value is null || value == Guid.Empty;

    public static bool IsNotNullOrEmpty([NotNullWhen(true)] this Guid? value) => !value.IsNullOrEmpty();
}
