/*
 * Checks the two string-array views of a User: the 19-entry full row and the short row, whose
 * entry 4 shows the subscription left for each status.
 */
using System;
using dorleNia.Adm;
using Xunit;

namespace dorleNia.Tests
{
    public class UserTests
    {
        [Fact]
        public void FullAndShortRowsShowTheSubscriptionLeft()
        {
            var user = new User { userName = "jd", name = "Doe", firstName = "Jane", email = "jd@example.org" };
            string[] full = user.GetUserDataAsStringArray();
            Assert.Equal(19, full.Length);
            Assert.Equal(new[] { "jd", "Doe", "Jane" }, new[] { full[0], full[2], full[3] });
            // The last entry of the full row reads "anonymous" for a user whose status has not
            // been set.
            Assert.Equal("anonymous", full[18]);

            string[] row = user.GetUserDataAsStringArrayShort();
            // The short row puts the first name before the name, the reverse of full-row entries 2
            // and 3.
            Assert.Equal(new[] { "jd", "Jane", "Doe", "anonymous", "-" }, new[] { row[0], row[1], row[2], row[3], row[4] });
            Assert.Equal("jd@example.org", row[6]);

            user.status = User.UserStatus.registered;
            Assert.Equal("-", user.GetUserDataAsStringArrayShort()[4]);

            user.status = User.UserStatus.aboTime;
            user.userRights.endOfSubscription = DateTime.Today.AddDays(3);
            // Three days from today is shown zero-padded to five digits.
            Assert.Equal("00003 days", user.GetUserDataAsStringArrayShort()[4]);

            user.status = User.UserStatus.aboCount;
            user.userRights.maxNumberOfImages = 100;
            user.userRights.currentNumberOfImages = 40;
            // The images left are the maximum minus the current count: 100 - 40 = 60, shown as
            // "00060 images".
            Assert.Equal("00060 images", user.GetUserDataAsStringArrayShort()[4]);
        }
    }
}
