using UnityEngine;
using Xunit;

public class ClockTests : GameTest {
	[Fact]
	public void AMonthOfTicksTurnsTheDateAndPaysSalaries() {
		Studio studio = LoadStudio();
		globs.employeeactive[1] = true;
		globs.salary[1] = 5;
		float money = globs.money;
		Weeks(28);
		Assert.Equal("2/1/1970", studio.date.text);
		Assert.Equal(8, globs.monthsalary);
		Assert.Equal(money - 8, globs.money, 3);
	}
}
