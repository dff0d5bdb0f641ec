using System;

namespace dorleNia.Adm {

    public class UserRights {

        public DateTime endOfSubscription;
        public int maxNumberOfImages;
        public int currentNumberOfImages;

    }
}
