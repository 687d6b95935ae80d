/**
 * An easy way to reference this regardless of language
 * */
public enum Grade
{
    ONE,
    TWO,
    THREE,
    FOUR,
    FIVE,
    SIX
}
