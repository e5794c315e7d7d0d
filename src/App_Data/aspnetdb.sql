-- Membership store of Mono's SqliteMembershipProvider (App_Data/aspnetdb.sqlite): its one table.
CREATE TABLE Users
(
    pId guid NOT NULL PRIMARY KEY,
    Username nvarchar(255) NOT NULL,
    ApplicationName nvarchar(255) NOT NULL,
    Email nvarchar(128),
    Comment nvarchar(255),
    Password nvarchar(128) NOT NULL,
    PasswordQuestion nvarchar(255),
    PasswordAnswer nvarchar(255),
    IsApproved boolean,
    LastActivityDate datetime,
    LastLoginDate datetime,
    LastPasswordChangedDate datetime,
    CreationDate datetime,
    IsOnLine boolean,
    IsLockedOut boolean,
    LastLockedOutDate datetime,
    FailedPasswordAttemptCount integer,
    FailedPasswordAttemptWindowStart datetime,
    FailedPasswordAnswerAttemptCount integer,
    FailedPasswordAnswerAttemptWindowStart datetime
);
