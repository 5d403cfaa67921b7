/// <summary>
/// Holds a changeable integer value and a fixed rank, with equality, hashing and text all taken
/// from the value alone, so keys with different ranks compare equal.
/// </summary>
internal sealed class ValueKey {
    private int value;
    private readonly int rank;
    public ValueKey(int value, int rank) {
        SetValue(value);
        this.rank = rank;
    }
    public int ReadValue() {
        return value;
    }
    public void SetValue(int value) {
        this.value = value;
    }
    public int ReadRank() {
        return rank;
    }
    public override bool Equals(object obj) {
        ValueKey other = obj as ValueKey;
        // Null and non-ValueKey objects both end up null after the as cast.
        if (ReferenceEquals(other, null)) {
            return false;
        }
        return IsSameAs(other);
    }
    public bool IsSameAs(ValueKey other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        return other.ReadValue() == ReadValue();
    }
    public static bool operator ==(ValueKey left, ValueKey right) {
        // Two nulls compare equal here; a null right side is rejected inside IsSameAs.
        if (ReferenceEquals(left, right)) {
            return true;
        }
        if (ReferenceEquals(left, null)) {
            return false;
        }
        return left.IsSameAs(right);
    }
    public static bool operator !=(ValueKey left, ValueKey right) {
        return !(left == right);
    }
    public override int GetHashCode() {
        // Rank is left out, matching Equals.
        return ReadValue().GetHashCode();
    }
    public override string ToString() {
        return ReadValue().ToString();
    }
}
