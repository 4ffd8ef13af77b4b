using UnityEngine;

/// <summary>
/// Cycles through an array in either direction, wrapping at both ends. The array must be non-empty.
/// </summary>
public class CircularArray<T> {
    private int idx;
    private T [] elements;

    protected CircularArray () {}

    public CircularArray(T [] elements) {
        this.elements = elements;
    }

    /// <summary>
    /// The starting index is not checked and must lie within the array.
    /// </summary>
    public CircularArray(T [] elements, int startingIndex) {
        this.elements = elements;
        idx = startingIndex;
    }

    // Accesses the element at the index and increments the index by one to be ready for the next access.
    public T getNextElement() {
        T result = elements [idx++];
        if (idx >= elements.Length) { idx = 0; }
        return result;
    }

    // Accesses the element at the index and decrements the index by one to be ready for the next access.
    public T getPreviousElement() {
        // Moving backwards returns the current element, then wraps to the last one after index 0.
        T result = elements [idx--];
        if (idx < 0) { idx = elements.Length - 1; }
        return result;
    }

    public T [] getElements() {
        return elements;
    }

    protected void setElements(T [] elements) {
        this.elements = elements;
    }
}
