-- The BELDARIO exam database (SQL Server): tables, views, then the stored procedures that the DALs call.
-- Column names are those the DALs map; Prob_KP.id holds the problem id (not a key), and so does ProblemID.
-- A problem's or paper's child rows are deleted with it (ON DELETE CASCADE).

CREATE TABLE AcademicYear (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE AmbiguousDetails (id int IDENTITY(1,1) PRIMARY KEY, Score_1 float NULL, Score_2 float NULL,
    Score_3 float NULL, Disposed bit NULL, IsProcessingJudge bit NULL, ProcessPhase int NULL, NoAmbiguous bit NULL);
CREATE TABLE AnswerSheet (id int IDENTITY(1,1) PRIMARY KEY, ExamID int NULL, ExamSessionID int NULL,
    StudentId int NULL, StudentName nvarchar(50) NULL, StudentClass int NULL, SchoolId int NULL,
    RYH nvarchar(50) NULL, LastIP nvarchar(50) NULL, SubScore float NULL, ObjScore float NULL, JudgeState int NULL,
    ExamState int NULL, ExamEndTime datetime NULL, TimeDelay int NULL, LastContact datetime NULL, SubPassed bit NULL);
CREATE TABLE AnswerSheetDetail (id int IDENTITY(1,1) PRIMARY KEY, AnswerSheetID int NULL, ExamID int NULL,
    ProID int NULL, ProbTypeID int NULL, InnerIndex int NULL, KPId int NULL, StudentObjectAnswer nvarchar(max) NULL,
    StudentSubjectAnswer varbinary(max) NULL, StudentSubjectFileName nvarchar(260) NULL, Score float NULL,
    JudgeState int NULL, IsProcessingJudge bit NULL, OriginalScore float NULL);
CREATE TABLE b_base_code (id int IDENTITY(1,1) PRIMARY KEY, code_type nvarchar(50) NULL, Code nvarchar(50) NULL);
CREATE TABLE BigExamAdmin (id int IDENTITY(1,1) PRIMARY KEY, examID int NULL, AdminType int NULL);
CREATE TABLE CenterExamLog (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE RoomInfo (id int IDENTITY(1,1) PRIMARY KEY, SchoolID int NULL);
CREATE TABLE JCXX02 (id int IDENTITY(1,1) PRIMARY KEY, BH nvarchar(50) NULL, BJMC nvarchar(100) NULL,
    SSNJ nvarchar(50) NULL, XXID int NULL, BZXH nvarchar(50) NULL, BZRGH nvarchar(50) NULL, JBNY datetime NULL,
    XN int NULL, XNID int NULL);
CREATE TABLE b_role (id int IDENTITY(1,1) PRIMARY KEY, Group_Id int NULL);
CREATE TABLE JCXX0102 (id int IDENTITY(1,1) PRIMARY KEY, XQH nvarchar(50) NULL, XQMC nvarchar(100) NULL,
    XQDZ nvarchar(200) NULL, XQYZBM nvarchar(50) NULL, XQLXDH nvarchar(50) NULL, XQCZDH nvarchar(50) NULL,
    XQFZRH nvarchar(50) NULL);
CREATE TABLE JCJG0603 (id int IDENTITY(1,1) PRIMARY KEY, LGRQ datetime NULL, LGYYM nvarchar(50) NULL,
    FGRQ datetime NULL, GZZYRQ datetime NULL, WSDAH nvarchar(50) NULL);
CREATE TABLE JCJG0701 (id int IDENTITY(1,1) PRIMARY KEY, LZRQ datetime NULL, LZYYM nvarchar(50) NULL,
    LZQX nvarchar(100) NULL);
CREATE TABLE b_group (id int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(100) NULL, Parent_ID int NULL,
    admin_area nvarchar(50) NULL, address_area_code nvarchar(50) NULL, path nvarchar(500) NULL, Status int NULL);
CREATE TABLE JCJG0602 (id int IDENTITY(1,1) PRIMARY KEY, BMDDRQ datetime NULL, BMDDYY nvarchar(100) NULL,
    ZZNDCBMH nvarchar(50) NULL, ZZNDRBMH nvarchar(50) NULL, GZZYRQ datetime NULL, WSDAH nvarchar(50) NULL);
CREATE TABLE JCTB0103 (id int IDENTITY(1,1) PRIMARY KEY, DWH nvarchar(50) NULL, DWMC nvarchar(100) NULL,
    DWYWMC nvarchar(200) NULL, DWJC nvarchar(50) NULL, DWJP nvarchar(50) NULL, DWDZ nvarchar(200) NULL,
    LSDWH nvarchar(50) NULL, DWLBM nvarchar(50) NULL, DWBBM nvarchar(50) NULL, DWYXBS nvarchar(50) NULL,
    SXRQ datetime NULL, SFST bit NULL, JLNY datetime NULL, DWFZRH nvarchar(50) NULL);
CREATE TABLE XZZX0414 (id int IDENTITY(1,1) PRIMARY KEY, GH nvarchar(50) NULL, YXXDM nvarchar(50) NULL,
    DRXXDM nvarchar(50) NULL, SQRQ datetime NULL, DDYY nvarchar(500) NULL, DCDWYJ nvarchar(500) NULL,
    DRDWYJ nvarchar(500) NULL, ZGBMYJ nvarchar(500) NULL, RSBMYJ nvarchar(500) NULL, BZ nvarchar(500) NULL);
CREATE TABLE JCTB0204 (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE JCJG0601 (id int IDENTITY(1,1) PRIMARY KEY, LDWRQ datetime NULL, LYM nvarchar(50) NULL,
    LYDQM nvarchar(50) NULL, LDWYY nvarchar(100) NULL, YDWMC nvarchar(100) NULL, YDZZWM nvarchar(50) NULL,
    YJSZWM nvarchar(50) NULL, YCSXKM nvarchar(50) NULL, YGZZE float NULL, YJHLJT float NULL);
CREATE TABLE JCXS0202 (id int IDENTITY(1,1) PRIMARY KEY, YDLBM nvarchar(50) NULL, YDRQ datetime NULL,
    YDYYM nvarchar(50) NULL, SPRQ datetime NULL, SPWH nvarchar(50) NULL, YDLYXXM nvarchar(50) NULL,
    YDQXXXM nvarchar(50) NULL, YDSM nvarchar(500) NULL, YYXSH nvarchar(50) NULL, YZYM nvarchar(50) NULL, YBH int NULL,
    YNJ int NULL, YXZ nvarchar(50) NULL, XYXSH nvarchar(50) NULL, XZYM nvarchar(50) NULL, XBH int NULL, XNJ int NULL,
    XXZ nvarchar(50) NULL);
CREATE TABLE JCTB0202 (id int IDENTITY(1,1) PRIMARY KEY, XXQSRQ datetime NULL, XXZZRQ datetime NULL,
    XXDW nvarchar(100) NULL, XXNR nvarchar(500) NULL, SXZYMC nvarchar(100) NULL, SHXWM nvarchar(50) NULL,
    XXZMR nvarchar(50) NULL, XXJLBZ nvarchar(500) NULL);
CREATE TABLE JCTB0203 (id int IDENTITY(1,1) PRIMARY KEY, GZQSRQ datetime NULL, GZZZRQ datetime NULL,
    GZDW nvarchar(100) NULL, GZNR nvarchar(500) NULL, CRDZZW nvarchar(100) NULL, CRZYJSZWM nvarchar(50) NULL,
    GZZMR nvarchar(50) NULL, GZJLBZ nvarchar(500) NULL);
CREATE TABLE CustomIpBase (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE DBBackUpInfo (id int IDENTITY(1,1) PRIMARY KEY, FullBackUpFilePath nvarchar(260) NULL,
    BackUpTime datetime NULL);
CREATE TABLE ExamCenters (id int IDENTITY(1,1) PRIMARY KEY, schoolid int NULL);
CREATE TABLE ExamInfo (id int IDENTITY(1,1) PRIMARY KEY, ExamName nvarchar(200) NULL, ExamMode int NULL,
    ExamState int NULL, ExamEndTime datetime NULL, JudgerList nvarchar(max) NULL, JudgeState int NULL);
CREATE TABLE ExamFees (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ExamIdentityUserBindInfos (id int IDENTITY(1,1) PRIMARY KEY, UserID int NULL, IdentityType int NULL);
CREATE TABLE ExamKP (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ExamOpenInfo (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ExamPaper (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ExamProblems (id int IDENTITY(1,1) PRIMARY KEY, ProblemID int NULL, ExamID int NULL, Score float NULL);
CREATE TABLE ExamRegisterConfig (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ExamRoomInfo (id int IDENTITY(1,1) PRIMARY KEY, ExamId int NULL, ExamCenterId int NULL,
    ExamSchoolId int NULL);
CREATE TABLE ExamSessionInfo (id int IDENTITY(1,1) PRIMARY KEY, ExamId int NULL, ExamRoomID int NULL);
CREATE TABLE ExamStudent (id int IDENTITY(1,1) PRIMARY KEY, ExamID int NULL, ExamRoomID int NULL,
    ExamCenterID int NULL, UserID int NULL, SchoolId int NULL, ClassId int NULL);
CREATE TABLE ZXXX02 (id int IDENTITY(1,1) PRIMARY KEY, NJ nvarchar(50) NULL, NJMC nvarchar(50) NULL, XXID int NULL);
CREATE TABLE IP_Base (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ImportInfo (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ImportPapers (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ImportProblems (id int IDENTITY(1,1) PRIMARY KEY, ImportInfoId int NULL, ProblemId int NULL);
CREATE TABLE Invigilation (id int IDENTITY(1,1) PRIMARY KEY, ExamSessionId int NULL);
CREATE TABLE JudgeDetails (id int IDENTITY(1,1) PRIMARY KEY, AnswerSheetDetailID int NULL, Judger int NULL,
    Score float NULL, JudgeTimes int NULL);
CREATE TABLE JudgeGroup (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE JudgeGroupAndKpBindinfos (id int IDENTITY(1,1) PRIMARY KEY, JudgeGroupID int NULL);
CREATE TABLE JudgeGroupAndUserBindinfos (id int IDENTITY(1,1) PRIMARY KEY, JudgeGroupID int NULL);
CREATE TABLE JudgerAllocate (id int IDENTITY(1,1) PRIMARY KEY, JudgerType int NULL);
CREATE TABLE JudgerAndASDBindInfo (id int IDENTITY(1,1) PRIMARY KEY, ASDID int NULL, JudgeState int NULL);
CREATE TABLE Knowledge (id int IDENTITY(1,1) PRIMARY KEY, KPCode nvarchar(50) NULL, paperID int NULL);
CREATE TABLE ScoreStatisticsResult (id int IDENTITY(1,1) PRIMARY KEY, GroupID int NULL, ExamID int NULL, KPId int NULL,
    SchoolId int NULL, AverageScore float NULL);
CREATE TABLE Notice (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE Operations (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE OrgStudentsAudit (id int IDENTITY(1,1) PRIMARY KEY, SchoolId int NULL);
CREATE TABLE OrgSumitInfo (id int IDENTITY(1,1) PRIMARY KEY, OrgId int NULL);
CREATE TABLE Package (id int IDENTITY(1,1) PRIMARY KEY, ExamRoomID int NULL, ExamPackageGenerateState int NULL,
    ResultPackageImportState int NULL, DownloadState int NULL, UploadState int NULL);
CREATE TABLE Papers (id int IDENTITY(1,1) PRIMARY KEY, PaperName nvarchar(200) NULL, PaperType int NULL,
    RoomID int NULL, LastEditor int NULL, Auditor nvarchar(50) NULL, CreatedTime datetime NULL);
CREATE TABLE PaperParam (id int IDENTITY(1,1) PRIMARY KEY, ParamName nvarchar(100) NULL);
CREATE TABLE PaperStandardProperty (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE ProbInfo (id int IDENTITY(1,1) PRIMARY KEY, ProbTypeID int NULL, State int NULL, Difficulty float NULL,
    UsedCount int NULL, RightCount int NULL, ExposalDate datetime NULL, GenerateCount int NULL, PaperID int NULL);
CREATE TABLE Prob_KP (id int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE, KPId int NULL, ItemType int NULL,
    Difficulty float NULL, State int NULL, UseTime int NULL, Exposal datetime NULL, paperid int NULL, ProblemID AS (id));
CREATE TABLE PaperDetails (id int IDENTITY(1,1) PRIMARY KEY, PaperId int NULL REFERENCES Papers(id) ON DELETE CASCADE,
    ProbId int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE, InnerIndex int NULL);
CREATE TABLE UserProbLib (id int IDENTITY(1,1) PRIMARY KEY, probId int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE);
CREATE TABLE ProContent (id int IDENTITY(1,1) PRIMARY KEY, ProblemID int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE,
    ProContent nvarchar(max) NULL, ProContentText nvarchar(max) NULL, ProDetail nvarchar(max) NULL,
    ProDetailText nvarchar(max) NULL, JudgeStandard nvarchar(max) NULL, JudgeStandardCount int NULL,
    DownLoadFileExtensionName nvarchar(50) NULL, UploadFileExtensionName nvarchar(50) NULL,
    IsUploadFileSameWithDownloadFile bit NULL, FingerPrintCode nvarchar(100) NULL, AnswerBin varbinary(max) NULL);
CREATE TABLE ProAttach (id int IDENTITY(1,1) PRIMARY KEY, ProblemID int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE,
    AttachType nvarchar(50) NULL, FilePath nvarchar(260) NULL, ProblemData varbinary(max) NULL);
CREATE TABLE ProExtendProperties (id int IDENTITY(1,1) PRIMARY KEY,
    ProbId int NULL REFERENCES ProbInfo(id) ON DELETE CASCADE);
CREATE TABLE ProbExtendPropertyType (id int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(100) NULL);
CREATE TABLE ProblemType (id int IDENTITY(1,1) PRIMARY KEY, ProblemTypeName nvarchar(100) NULL);
CREATE TABLE Register (id int IDENTITY(1,1) PRIMARY KEY, IDCardNO nvarchar(50) NULL, OrgCode nvarchar(50) NULL,
    FirstAudit int NULL);
CREATE TABLE Register_bak (id int IDENTITY(1,1) PRIMARY KEY, IDCard nvarchar(50) NULL, OrgCode nvarchar(50) NULL,
    FirstAudit int NULL);
CREATE TABLE RegisterExamCenterBind (id int IDENTITY(1,1) PRIMARY KEY, SchoolId int NULL, ExamCenterId int NULL);
CREATE TABLE Roles (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE RoleInfos (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE RoleOperationBindInfos (id int IDENTITY(1,1) PRIMARY KEY, RoleID int NULL);
CREATE TABLE JCXX0101 (id int IDENTITY(1,1) PRIMARY KEY, XXDM nvarchar(50) NULL, XXMC nvarchar(100) NULL,
    XXYWMC nvarchar(200) NULL, XXDZ nvarchar(200) NULL, XXYZBM nvarchar(50) NULL, XZQHM nvarchar(50) NULL,
    JXNY datetime NULL, XQR nvarchar(50) NULL, XXBXLXM nvarchar(50) NULL, XXJBZM nvarchar(50) NULL,
    XXZGBMM nvarchar(50) NULL, FDDBRH nvarchar(50) NULL, FRZSH nvarchar(50) NULL, XZGH nvarchar(50) NULL,
    XZXM nvarchar(50) NULL, DWFZRH nvarchar(50) NULL, ZZJGM nvarchar(50) NULL, LXDH nvarchar(50) NULL,
    CZDH nvarchar(50) NULL, DZXX nvarchar(100) NULL, ZYDZ nvarchar(100) NULL, LSYG nvarchar(max) NULL,
    B_GroupID int NULL, SchoolID int NULL);
CREATE TABLE SchoolAttachToExamcenter (id int IDENTITY(1,1) PRIMARY KEY, ExamCenterID int NULL);
CREATE TABLE SchoolExamScoreInfo (id int IDENTITY(1,1) PRIMARY KEY, SchoolId int NULL, ExamID int NULL,
    StudentCount int NULL, AverageScore float NULL, HighestScore float NULL);
CREATE TABLE Scopes (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE SessionTime (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE StudentUserAndClassBindinfo (id int IDENTITY(1,1) PRIMARY KEY, UserID int NULL, ClassID int NULL);
CREATE TABLE UserInfo (id int IDENTITY(1,1) PRIMARY KEY, user_name nvarchar(50) NULL, xm nvarchar(50) NULL,
    Type int NULL, Group_ID int NULL, Active_Flag int NULL, RoleIDs nvarchar(200) NULL, reg_date datetime NULL,
    login_num int NULL, last_login_date datetime NULL, current_login_date datetime NULL, YWXM nvarchar(100) NULL,
    XMPY nvarchar(100) NULL, CYM nvarchar(50) NULL, CSRQ datetime NULL, CSDM nvarchar(50) NULL, JG nvarchar(50) NULL,
    MZM nvarchar(50) NULL, GJDQM nvarchar(50) NULL, SFZJLXM nvarchar(50) NULL, SFZJH nvarchar(50) NULL,
    HYZKM nvarchar(50) NULL, GATQWM nvarchar(50) NULL, ZZMMM nvarchar(50) NULL, JKZKM nvarchar(50) NULL,
    XYZJM nvarchar(50) NULL, ZP varbinary(max) NULL, RYH nvarchar(50) NULL, SFZJYXQ nvarchar(50) NULL,
    SFDSZN bit NULL, XXM nvarchar(50) NULL);
CREATE TABLE SubScore (id int IDENTITY(1,1) PRIMARY KEY, IDCardNumber nvarchar(50) NULL, DateTime datetime NULL);
CREATE TABLE SubScoreExportInfo (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE SubjectInfo (id int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE UserRoleRangeBindInfos (id int IDENTITY(1,1) PRIMARY KEY);
GO
CREATE VIEW view_answerSheet AS SELECT id, ExamID, ExamSessionID, StudentId, StudentName, StudentClass, SchoolId, RYH,
    LastIP, SubScore, ObjScore, JudgeState, ExamState, ExamEndTime, TimeDelay, LastContact, SubPassed
    FROM AnswerSheet;
GO
CREATE VIEW View_AnswerSheet0816 AS SELECT id, ExamID, ExamSessionID, StudentId, StudentName AS RealName,
    RYH AS testcardNum
    FROM AnswerSheet;
GO
CREATE VIEW view_DetailsWithSheetAndExamAndJudgeInfo AS SELECT d.id, d.AnswerSheetID, d.ProID, d.ProbTypeID, d.Score,
    d.JudgeState, s.ExamID AS ExamId, s.ExamSessionID, s.StudentId, s.ExamState, e.JudgeState AS ExamJudgeState
    FROM AnswerSheetDetail d
    INNER JOIN AnswerSheet s ON s.id = d.AnswerSheetID
    LEFT JOIN ExamInfo e ON e.id = s.ExamID;
GO
CREATE VIEW view_examDetail AS SELECT id, ExamName, ExamMode, ExamState, ExamEndTime, JudgerList, JudgeState
    FROM ExamInfo;
GO
CREATE VIEW view_examInfoBrief AS SELECT id, ExamName, ExamMode, ExamState, ExamEndTime, JudgerList, JudgeState
    FROM ExamInfo;
GO
CREATE VIEW view_examKPDetail AS SELECT id
    FROM ExamKP;
GO
CREATE VIEW view_ExamPaperDetail AS SELECT id
    FROM ExamPaper;
GO
CREATE VIEW view_ExamProblemsDetail AS SELECT e.id, e.ExamID, e.ProblemID, e.Score, c.ProContentText
    FROM ExamProblems e
    LEFT JOIN ProContent c ON c.ProblemID = e.ProblemID;
GO
CREATE VIEW view_ExamRoomInfoDetail AS SELECT id, ExamId, ExamCenterId, ExamSchoolId
    FROM ExamRoomInfo;
GO
CREATE VIEW view_ExamSession AS SELECT id, ExamId, ExamRoomID
    FROM ExamSessionInfo;
GO
CREATE VIEW View_ExamStudentDetailInfo AS SELECT id, ExamID, ExamRoomID, ExamCenterID, UserID, SchoolId, ClassId
    FROM ExamStudent;
GO
CREATE VIEW View_Knowledge AS SELECT id, KPCode, paperID
    FROM Knowledge;
GO
CREATE VIEW view_Paper AS SELECT id, PaperName, PaperType, RoomID, LastEditor, Auditor, CreatedTime
    FROM Papers;
GO
CREATE VIEW view_paperDetal AS SELECT d.id, d.PaperId, d.ProbId, d.InnerIndex,
    p.ProbTypeID, p.State, p.Difficulty, p.UsedCount, p.RightCount, p.ExposalDate
    FROM PaperDetails d
    LEFT JOIN ProbInfo p ON p.id = d.ProbId;
GO
CREATE VIEW view_PaperParam AS SELECT id, ParamName
    FROM PaperParam;
GO
CREATE VIEW view_generateView AS SELECT id, KPId, ItemType, Difficulty, State, UseTime, Exposal, paperid, ProblemID
    FROM Prob_KP;
GO
CREATE VIEW view_ProblemExtendProperties AS SELECT id, ProbId
    FROM ProExtendProperties;
GO
CREATE VIEW view_SchoolExamScoreInfoDetail AS SELECT id, SchoolId, ExamID, StudentCount, AverageScore, HighestScore
    FROM SchoolExamScoreInfo;
GO
CREATE VIEW View_AllUserInfo AS SELECT id, user_name, xm, Type, Group_ID, Active_Flag, RoleIDs, reg_date, login_num,
    last_login_date, current_login_date, YWXM, XMPY, CYM, CSRQ, CSDM, JG, MZM, GJDQM, SFZJLXM, SFZJH, HYZKM, GATQWM,
    ZZMMM, JKZKM, XYZJM, ZP, RYH, SFZJYXQ, SFDSZN, XXM
    FROM UserInfo;
GO
CREATE VIEW View_StudentUser_HistoryAndCurrent AS SELECT b.id, b.UserID, b.ClassID, c.BJMC, c.SSNJ, c.XXID, c.BZXH,
    c.BZRGH, c.JBNY, c.XN, c.XNID, u.RYH AS PersonNumber, u.user_name, u.xm AS RealName
    FROM StudentUserAndClassBindinfo b
    LEFT JOIN JCXX02 c ON c.id = b.ClassID
    LEFT JOIN UserInfo u ON u.id = b.UserID;
GO
-- KPIDs: the comma list of a problem's knowledge points (NULL when it has none).
CREATE VIEW view_ProblemKPIDs AS SELECT id, STRING_AGG(CAST(KPId AS nvarchar(20)), ',') AS KPIDs FROM Prob_KP GROUP BY id;
GO
CREATE VIEW View_ProblemBrief AS SELECT p.id, p.ProbTypeID, p.State, p.Difficulty, p.UsedCount, p.RightCount,
    p.ExposalDate, p.GenerateCount, p.PaperID, c.ProContent, c.ProContentText, c.ProDetail, c.ProDetailText,
    c.JudgeStandard, c.JudgeStandardCount, c.DownLoadFileExtensionName, c.UploadFileExtensionName,
    c.IsUploadFileSameWithDownloadFile, c.FingerPrintCode, c.AnswerBin, t.ProblemTypeName, a.FilePath, a.ProblemData,
    k.KPIDs
    FROM ProbInfo p
    LEFT JOIN ProContent c ON c.ProblemID = p.id
    LEFT JOIN ProblemType t ON t.id = p.ProbTypeID
    LEFT JOIN ProAttach a ON a.ProblemID = p.id
    LEFT JOIN view_ProblemKPIDs k ON k.id = p.id;
GO
CREATE VIEW View_ProblemDetails AS SELECT * FROM View_ProblemBrief;
GO
CREATE VIEW view_ProblemBrief_Kp AS SELECT b.*, k.KPId AS KPID
    FROM View_ProblemBrief b
    LEFT JOIN Prob_KP k ON k.id = b.id;
GO
CREATE VIEW View_ProblemLibBrief AS SELECT b.*, u.id AS UserProbLibId
    FROM View_ProblemBrief b
    INNER JOIN UserProbLib u ON u.probId = b.id;
GO
CREATE VIEW view_ProblemLibBrief_Kp AS SELECT l.*, k.KPId AS KPID
    FROM View_ProblemLibBrief l
    LEFT JOIN Prob_KP k ON k.id = l.id;
GO
-- Stored procedures. Each takes the parameters that its caller sends.
-- ProblemDAL.Remove: a problem; its child rows go with it (ON DELETE CASCADE).
CREATE PROCEDURE sp_DeleteProblem @id int AS
BEGIN
    DELETE FROM ProbInfo WHERE id = @id;
END
GO
-- Answer sheets and scoring. An answer's full marks are its problem's ExamProblems.Score in the exam;
-- an objective answer is a StudentObjectAnswer, right when it equals the problem's ProContent.JudgeStandard;
-- a single-choice problem has JudgeStandardCount = 1. An answer without a score is not judged yet and
-- is left out of the analysis reads.
-- AnswerSheetDAL.ExecSP: the sheet's student is online now.
CREATE PROCEDURE sp_keepOnline @ID int AS
BEGIN
    UPDATE AnswerSheet SET LastContact = GETDATE() WHERE id = @ID;
END
GO
-- AnswerSheetDAL.ExecSP: each answer of the exam keeps its present score as its original score.
CREATE PROCEDURE SaveOriginalScores @ExamID int AS
BEGIN
    UPDATE AnswerSheetDetail SET OriginalScore = Score WHERE ExamID = @ExamID;
END
GO
-- AnswerSheetDetailDAL.JudgeRadio: the exam's single-choice answers get full marks when right, else 0.
CREATE PROCEDURE Procedure_JudgeRadio @examid int AS
BEGIN
    UPDATE AnswerSheetDetail SET Score = CASE WHEN StudentObjectAnswer =
            (SELECT c.JudgeStandard FROM ProContent c WHERE c.ProblemID = AnswerSheetDetail.ProID)
        THEN (SELECT p.Score FROM ExamProblems p WHERE p.ExamID = AnswerSheetDetail.ExamID AND p.ProblemID = AnswerSheetDetail.ProID)
        ELSE 0 END
    WHERE ExamID = @examid AND ProID IN (SELECT c.ProblemID FROM ProContent c WHERE c.JudgeStandardCount = 1);
END
GO
-- AnswerSheetDetailDAL.ReJudgeObject: all objective answers of the exam, full marks when right, else 0.
CREATE PROCEDURE Procedure_ReJudgeObject @ExamID int AS
BEGIN
    UPDATE AnswerSheetDetail SET Score = CASE WHEN StudentObjectAnswer =
            (SELECT c.JudgeStandard FROM ProContent c WHERE c.ProblemID = AnswerSheetDetail.ProID)
        THEN (SELECT p.Score FROM ExamProblems p WHERE p.ExamID = AnswerSheetDetail.ExamID AND p.ProblemID = AnswerSheetDetail.ProID)
        ELSE 0 END
    WHERE ExamID = @ExamID AND StudentObjectAnswer IS NOT NULL;
END
GO
-- AnswerSheetDetailDAL.RetrieveJudgeObjectByPagingSheet: the objective answers of the exam's sheets
-- numbered @PagingSheetRowNo + 1 to @PagingSheetRowNo + @PagingSheetPageSize in sheet (id) order.
CREATE PROCEDURE Procedure_RetrieveObjectByPagingSheet @ExamID int, @PagingSheetRowNo int, @PagingSheetPageSize int AS
BEGIN
    SELECT d.* FROM AnswerSheetDetail d
    INNER JOIN (SELECT s.id, ROW_NUMBER() OVER (ORDER BY s.id) AS SheetNo FROM AnswerSheet s WHERE s.ExamID = @ExamID) n
        ON n.id = d.AnswerSheetID
    WHERE d.StudentObjectAnswer IS NOT NULL
        AND n.SheetNo BETWEEN @PagingSheetRowNo + 1 AND @PagingSheetRowNo + @PagingSheetPageSize
    ORDER BY n.SheetNo, d.id;
END
GO
-- ExamDAL.Save(id): the exam's answers with neither an objective nor a subjective answer get 0.
CREATE PROCEDURE SP_SetZeroScoreOnNoAnswer @Id int AS
BEGIN
    UPDATE AnswerSheetDetail SET Score = 0
    WHERE ExamID = @Id AND StudentObjectAnswer IS NULL AND StudentSubjectAnswer IS NULL;
END
GO
-- ExamDAL.CalculateSubjectScore: each sheet's ObjScore is the sum of its objective answers' scores.
CREATE PROCEDURE Proc_CalcuObjScore @Id int AS
BEGIN
    UPDATE AnswerSheet SET ObjScore = ISNULL((SELECT SUM(d.Score) FROM AnswerSheetDetail d
        WHERE d.AnswerSheetID = AnswerSheet.id AND d.StudentObjectAnswer IS NOT NULL), 0)
    WHERE ExamID = @Id;
END
GO
-- AnswerSheetDetailWithKpIdDAL.GetASDWithKPID: the exam's answers that lost marks, one row per knowledge
-- point of the problem (KPId NULL when it has none).
CREATE PROCEDURE Proc_GetErrorDetail @examid int AS
BEGIN
    SELECT d.id, d.AnswerSheetID, d.ProID AS ProbID, d.Score, k.KPId
    FROM AnswerSheetDetail d
    INNER JOIN ExamProblems p ON p.ExamID = d.ExamID AND p.ProblemID = d.ProID
    LEFT JOIN Prob_KP k ON k.id = d.ProID
    WHERE d.ExamID = @examid AND d.Score < p.Score
    ORDER BY d.id, k.KPId;
END
GO
-- TestedProblemIDAndHardRateInfoDAL.GetInfos: each problem of the exam and the share of its scored
-- answers that got no marks (NULL when none is scored).
CREATE PROCEDURE Proc_GetProblemIDAndHardRate @examid int AS
BEGIN
    SELECT p.ProblemID, AVG(CASE WHEN d.Score = 0 THEN CAST(1 AS float) WHEN d.Score > 0 THEN CAST(0 AS float) END) AS HardRate
    FROM ExamProblems p
    LEFT JOIN AnswerSheetDetail d ON d.ExamID = p.ExamID AND d.ProID = p.ProblemID
    WHERE p.ExamID = @examid
    GROUP BY p.ProblemID
    ORDER BY p.ProblemID;
END
GO
-- ScoreStaticsDAL.ExecKpStatistics on a school's server: the average score per knowledge point of the
-- exam's answers, of class @GroupID's students when given, else of all. A school server's rows are its
-- own (SchoolId NULL); @firstThisExam first deletes its earlier rows of those knowledge points.
CREATE PROCEDURE Procedure_GetScoreStatistics_school @examid int, @firstThisExam bit, @GroupID int = NULL AS
BEGIN
    DELETE FROM ScoreStatisticsResult WHERE @firstThisExam = 1 AND SchoolId IS NULL
        AND KPId IN (SELECT k.KPId FROM AnswerSheetDetail d INNER JOIN Prob_KP k ON k.id = d.ProID WHERE d.ExamID = @examid);
    INSERT INTO ScoreStatisticsResult (ExamID, KPId, GroupID, AverageScore)
    SELECT @examid, k.KPId, @GroupID, AVG(d.Score)
    FROM AnswerSheetDetail d
    INNER JOIN AnswerSheet s ON s.id = d.AnswerSheetID
    INNER JOIN Prob_KP k ON k.id = d.ProID
    WHERE d.ExamID = @examid AND (@GroupID IS NULL OR s.StudentClass = @GroupID)
    GROUP BY k.KPId;
END
GO
-- ScoreStaticsDAL.ExecKpStatistics on the centre: as above, one row per knowledge point and school;
-- @firstThisExam first deletes the earlier rows of those knowledge points for the exam's schools.
CREATE PROCEDURE Procedure_GetScoreStatistics_center @examid int, @firstThisExam bit, @GroupID int = NULL AS
BEGIN
    DELETE FROM ScoreStatisticsResult WHERE @firstThisExam = 1
        AND KPId IN (SELECT k.KPId FROM AnswerSheetDetail d INNER JOIN Prob_KP k ON k.id = d.ProID WHERE d.ExamID = @examid)
        AND SchoolId IN (SELECT s.SchoolId FROM AnswerSheet s WHERE s.ExamID = @examid);
    INSERT INTO ScoreStatisticsResult (ExamID, KPId, SchoolId, GroupID, AverageScore)
    SELECT @examid, k.KPId, s.SchoolId, @GroupID, AVG(d.Score)
    FROM AnswerSheetDetail d
    INNER JOIN AnswerSheet s ON s.id = d.AnswerSheetID
    INNER JOIN Prob_KP k ON k.id = d.ProID
    WHERE d.ExamID = @examid AND (@GroupID IS NULL OR s.StudentClass = @GroupID)
    GROUP BY k.KPId, s.SchoolId;
END
GO
-- ScoreAnalysisDAL.StartAnaylysis: per school, the count, average and highest total score
-- (ObjScore + SubScore) of the exam's sheets, replacing the exam's earlier rows.
CREATE PROCEDURE sp_scoreAnalysis @examId int AS
BEGIN
    DELETE FROM SchoolExamScoreInfo WHERE ExamID = @examId;
    INSERT INTO SchoolExamScoreInfo (ExamID, SchoolId, StudentCount, AverageScore, HighestScore)
    SELECT @examId, s.SchoolId, COUNT(*), AVG(ISNULL(s.ObjScore, 0) + ISNULL(s.SubScore, 0)),
        MAX(ISNULL(s.ObjScore, 0) + ISNULL(s.SubScore, 0))
    FROM AnswerSheet s
    WHERE s.ExamID = @examId
    GROUP BY s.SchoolId;
END
GO
-- UserInfoDAL.Add: a user from the given columns; returns the new id (@Id is accepted, not used).
CREATE PROCEDURE SP_InsertUser @Id int = NULL, @user_name nvarchar(50) = NULL, @xm nvarchar(50) = NULL,
    @Type int = NULL, @Group_ID int = NULL, @Active_Flag int = NULL, @RoleIDs nvarchar(200) = NULL,
    @reg_date datetime = NULL, @login_num int = NULL, @last_login_date datetime = NULL,
    @current_login_date datetime = NULL, @YWXM nvarchar(100) = NULL, @XMPY nvarchar(100) = NULL,
    @CYM nvarchar(50) = NULL, @CSRQ datetime = NULL, @CSDM nvarchar(50) = NULL, @JG nvarchar(50) = NULL,
    @MZM nvarchar(50) = NULL, @GJDQM nvarchar(50) = NULL, @SFZJLXM nvarchar(50) = NULL, @SFZJH nvarchar(50) = NULL,
    @HYZKM nvarchar(50) = NULL, @GATQWM nvarchar(50) = NULL, @ZZMMM nvarchar(50) = NULL, @JKZKM nvarchar(50) = NULL,
    @XYZJM nvarchar(50) = NULL, @ZP varbinary(max) = NULL, @RYH nvarchar(50) = NULL, @SFZJYXQ nvarchar(50) = NULL,
    @SFDSZN bit = NULL, @XXM nvarchar(50) = NULL AS
BEGIN
    INSERT INTO UserInfo (user_name, xm, Type, Group_ID, Active_Flag, RoleIDs, reg_date, login_num, last_login_date,
        current_login_date, YWXM, XMPY, CYM, CSRQ, CSDM, JG, MZM, GJDQM, SFZJLXM, SFZJH, HYZKM, GATQWM, ZZMMM, JKZKM,
        XYZJM, ZP, RYH, SFZJYXQ, SFDSZN, XXM)
    VALUES (@user_name, @xm, @Type, @Group_ID, @Active_Flag, @RoleIDs, @reg_date, @login_num, @last_login_date,
        @current_login_date, @YWXM, @XMPY, @CYM, @CSRQ, @CSDM, @JG, @MZM, @GJDQM, @SFZJLXM, @SFZJH, @HYZKM, @GATQWM,
        @ZZMMM, @JKZKM, @XYZJM, @ZP, @RYH, @SFZJYXQ, @SFDSZN, @XXM);
    SELECT CAST(SCOPE_IDENTITY() AS int) AS Id;
END
GO
-- UserInfoDAL.Save: user @Id; a column whose parameter is not given keeps its value.
CREATE PROCEDURE SP_UpdateUser @Id int, @user_name nvarchar(50) = NULL, @xm nvarchar(50) = NULL,
    @Type int = NULL, @Group_ID int = NULL, @Active_Flag int = NULL, @RoleIDs nvarchar(200) = NULL,
    @reg_date datetime = NULL, @login_num int = NULL, @last_login_date datetime = NULL,
    @current_login_date datetime = NULL, @YWXM nvarchar(100) = NULL, @XMPY nvarchar(100) = NULL,
    @CYM nvarchar(50) = NULL, @CSRQ datetime = NULL, @CSDM nvarchar(50) = NULL, @JG nvarchar(50) = NULL,
    @MZM nvarchar(50) = NULL, @GJDQM nvarchar(50) = NULL, @SFZJLXM nvarchar(50) = NULL, @SFZJH nvarchar(50) = NULL,
    @HYZKM nvarchar(50) = NULL, @GATQWM nvarchar(50) = NULL, @ZZMMM nvarchar(50) = NULL, @JKZKM nvarchar(50) = NULL,
    @XYZJM nvarchar(50) = NULL, @ZP varbinary(max) = NULL, @RYH nvarchar(50) = NULL, @SFZJYXQ nvarchar(50) = NULL,
    @SFDSZN bit = NULL, @XXM nvarchar(50) = NULL AS
BEGIN
    UPDATE UserInfo SET user_name = ISNULL(@user_name, user_name), xm = ISNULL(@xm, xm), Type = ISNULL(@Type, Type),
        Group_ID = ISNULL(@Group_ID, Group_ID), Active_Flag = ISNULL(@Active_Flag, Active_Flag),
        RoleIDs = ISNULL(@RoleIDs, RoleIDs), reg_date = ISNULL(@reg_date, reg_date),
        login_num = ISNULL(@login_num, login_num), last_login_date = ISNULL(@last_login_date, last_login_date),
        current_login_date = ISNULL(@current_login_date, current_login_date), YWXM = ISNULL(@YWXM, YWXM),
        XMPY = ISNULL(@XMPY, XMPY), CYM = ISNULL(@CYM, CYM), CSRQ = ISNULL(@CSRQ, CSRQ), CSDM = ISNULL(@CSDM, CSDM),
        JG = ISNULL(@JG, JG), MZM = ISNULL(@MZM, MZM), GJDQM = ISNULL(@GJDQM, GJDQM),
        SFZJLXM = ISNULL(@SFZJLXM, SFZJLXM), SFZJH = ISNULL(@SFZJH, SFZJH), HYZKM = ISNULL(@HYZKM, HYZKM),
        GATQWM = ISNULL(@GATQWM, GATQWM), ZZMMM = ISNULL(@ZZMMM, ZZMMM), JKZKM = ISNULL(@JKZKM, JKZKM),
        XYZJM = ISNULL(@XYZJM, XYZJM), ZP = ISNULL(@ZP, ZP), RYH = ISNULL(@RYH, RYH),
        SFZJYXQ = ISNULL(@SFZJYXQ, SFZJYXQ), SFDSZN = ISNULL(@SFDSZN, SFDSZN), XXM = ISNULL(@XXM, XXM)
    WHERE id = @Id;
END
GO
-- UserInfoDAL.Remove: user @id.
CREATE PROCEDURE SP_DeleteUser @id int AS
BEGIN
    DELETE FROM UserInfo WHERE id = @id;
END
GO
