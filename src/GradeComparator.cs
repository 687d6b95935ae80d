/*
 * Converts between Grade values and the integers 1 to 6, and compares grades through those
 * integers.
 */
using UnityEngine;

public class GradeComparator {
	private Grade grade;
	public GradeComparator(Grade originalGrade){
		this.grade = originalGrade;
	}

	public bool isNewLargerThanOriginal(Grade newGrade){
		int origGradeInt = gradeToInt(grade);
		int newGradeInt = gradeToInt(newGrade);
		if(newGradeInt > origGradeInt) return true;
		return false;
	}

	public static int gradeToInt(Grade g){
		switch(g){
		case Grade.ONE: return 1;
		case Grade.TWO: return 2;
		case Grade.THREE: return 3;
		case Grade.FOUR: return 4;
		case Grade.FIVE: return 5;
		case Grade.SIX: return 6;
		default: throw new UnityException("Oops. Something went wrong when using: " + g.ToString());
		}
	}

	public static Grade intToGrade(int i){
		switch(i){
		case 1: return Grade.ONE;
		case 2: return Grade.TWO;
		case 3: return Grade.THREE;
		case 4: return Grade.FOUR;
		case 5: return Grade.FIVE;
		case 6: return Grade.SIX;
		// Out-of-range ints such as 0 or 9 become SIX here, whereas gradeToInt throws for a grade
		// outside ONE to SIX.
		default: return Grade.SIX;
		}
	}
	
	/// <summary>
	/// True only when the second argument is strictly higher: isGreaterThan(TWO, FOUR) is true,
	/// while isGreaterThan(FOUR, TWO) and equal grades give false.
	/// </summary>
	public static bool isGreaterThan(Grade baseGrade, Grade comparator){
		int baseInt = gradeToInt(baseGrade);
		int compInt = gradeToInt(comparator);
		if(compInt > baseInt) return true;
		return false;
	}
}
