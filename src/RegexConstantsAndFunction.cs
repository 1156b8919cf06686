using System.Text.RegularExpressions;

public class RegexConstantsAndFunction
{
    public const int MIN_LENGTH = 3;
    public const int MAX_LENGTH = 16;
    //must have at least three characters
    //allowed are letters, numbers, hyphens, underscores and spaces
    //the name must start with a letter or number
    //the name cannot start and end with a space
    //the name cannot have more than one space in a row
    private const string nicknameRegex = @"^[0-9a-zA-Z][0-9a-zA-Z-_ ]+[0-9a-zA-Z-_]$";
    private const string doubleSpace = @" {2,}";

    public static bool NameIsCorrect(string nickname)
    {
        // Passing null makes IsMatch throw. The pattern needs a first character, at least one
        // middle and a last, so anything under three characters fails.
        bool matchesPattern = new Regex(nicknameRegex).IsMatch(nickname);
        // Checked separately because the pattern's middle class accepts runs of spaces.
        bool hasDoubleSpace = new Regex(doubleSpace).IsMatch(nickname);
        return matchesPattern && !hasDoubleSpace;
    }
}
