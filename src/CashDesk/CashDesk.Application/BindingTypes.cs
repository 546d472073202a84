namespace CashDesk;

public enum BindingTypes
{
    Single,
    Multiple,
}
