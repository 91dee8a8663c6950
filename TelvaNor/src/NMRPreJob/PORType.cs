/*
 * Grades run from tight at 1 to excellent at 7.
 */
namespace NMRPreJob
{
    public enum PORType
    {
        tight = 1,
        low = 2,
        poor = 3,
        medium = 4,
        fair = 5,
        good = 6,
        excellent = 7
    }
} 
