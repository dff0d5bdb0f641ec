/*
 * Holds one user's profile and subscription status, and flattens it into rows of strings. The full
 * row lists every profile field plus the status name. The short row picks identifying and contact
 * fields and adds a remaining-allowance column computed from the UserRights object that the
 * constructor creates.
 */
using System;

namespace dorleNia.Adm {

    public class User {

        /// <summary>
        /// The two abo values are the only statuses that get a computed allowance in the short row;
        /// the other statuses show a dash.
        /// </summary>
        public enum UserStatus { anonymous, registered, aboTime, aboCount };

        public string userName;
        public string password;
        public string name;
        public string firstName;
        public string title;
        public string institute;
        public string street;
        public string city;
        public string cityCode;
        public string country;
        public string county;
        public string email;
        public string web;
        public string telephone;
        public string telefax;
        public string gpsLong;
        public string gpsLat;
        public string info;
        public UserStatus status;
        public UserRights userRights;

        /// <summary>
        /// Must equal the number of slots filled in GetUserDataAsStringArray (indices 0 to 18), so
        /// adding a field means raising it.
        /// </summary>
        private int numberOfDataFields = 19;

        /// <summary>
        /// Creating userRights here lets the short row read its subscription fields without a null
        /// check.
        /// </summary>
        public User() {
            status = UserStatus.anonymous;
            userRights = new UserRights();
        }

        /// <summary>
        /// Returns the user data as string array
        /// </summary>
        public string[] GetUserDataAsStringArray() {
            string[] userDataArray = new string[numberOfDataFields];
            userDataArray[ 0] = userName;
            userDataArray[ 1] = password;
            userDataArray[ 2] = name;
            userDataArray[ 3] = firstName;
            userDataArray[ 4] = title;
            userDataArray[ 5] = institute;
            userDataArray[ 6] = street;
            userDataArray[ 7] = city;
            userDataArray[ 8] = cityCode;
            userDataArray[ 9] = country;
            userDataArray[10] = county;
            userDataArray[11] = email;
            userDataArray[12] = web;
            userDataArray[13] = telephone;
            userDataArray[14] = telefax;
            userDataArray[15] = gpsLong;
            userDataArray[16] = gpsLat;
            userDataArray[17] = info;
            // Stores the status as its enum name, for example "aboCount", rather than as its
            // number.
            userDataArray[18] = Enum.GetName(typeof(UserStatus), (int)status);
            return userDataArray;
        }

        /// <summary>
        /// Returns the user data short as string array
        /// </summary>
        public string[] GetUserDataAsStringArrayShort() {
            string[] userDataArray = new string[9];
            userDataArray[0] = userName;
            userDataArray[1] = firstName;
            userDataArray[2] = name;
            userDataArray[3] = Enum.GetName(typeof(UserStatus), (int)status);
            switch (status) {
                case UserStatus.anonymous:
                    userDataArray[4] = "-";
                    break;
                case UserStatus.registered:
                    userDataArray[4] = "-";
                    break;
                case UserStatus.aboTime:
                    DateTime today = DateTime.Today;
                    TimeSpan diff = userRights.endOfSubscription - today;
                    // TotalDays is formatted as five zero-padded digits, so an end ten days ahead
                    // gives "00010 days"; an end date in the past yields a leading minus sign.
                    userDataArray[4] = diff.TotalDays.ToString("00000") + " days";
                    break;
                case UserStatus.aboCount:
                    // Shows the remaining allowance: for example, 50 allowed minus 8 used gives
                    // "00042 images".
                    userDataArray[4] = (userRights.maxNumberOfImages - userRights.currentNumberOfImages).ToString("00000") + " images";
                    break;
                default:
                    userDataArray[4] = "-";
                    break;
            }
            userDataArray[5] = institute;
            userDataArray[6] = email;
            userDataArray[7] = telephone;
            userDataArray[8] = info;
            return userDataArray;
        }

    }
}
