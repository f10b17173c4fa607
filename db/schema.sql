-- Tables of the plate-reading module (T-SQL). Sizes as #tmpDetectInfo has them.
Create Table IgEDetectHdr (
    RecID int identity(1,1) not null,
    DetectID varchar(20) not null default '',
    CheckName varchar(20) not null default '',
    CheckDate DateTime null,
    DetectStatus int not null default 0,
    StandardFormulaRecID int not null default 0,
    StandardFormula varchar(150) not null default '',
    ParaR decimal(18,8) not null default 0,
    Remark varchar(500) not null default '',
    FormulaType varchar(20) not null default '',
    Rows int not null default 0,
    Cols int not null default 0,
    Posted bit not null default 0
);

Create Table IgEDetectDetail (
    RecID int identity(1,1) not null,
    HdrRecID int not null default 0,
    Rows int not null default 0,
    Cols int not null default 0,
    SickPersonID varchar(16) not null default '',
    DetectLabel varchar(20) not null default '',
    ODValue decimal(18,6) not null default 0,
    CalValue decimal(18,6) not null default 0,
    IsStandardFormula bit not null default 0,
    DilutionFactor decimal(18,2) not null default 0
);

Create Table IgEStandardFormula (
    RecID int identity(1,1) not null,
    StandardFormula varchar(150) not null default '',
    Remark varchar(500) not null default '',
    GenerateDate DateTime null,
    DetectID varchar(20) not null default '',
    FormulaType varchar(20) not null default '',
    ParaR decimal(18,8) not null default 0
);

Create Table IgETreatHistory (
    RecID int identity(1,1) not null,
    SickRecID varchar(16) not null default '',
    NeedTotalIgG4 bit not null default 0,
    TotalIgG4ID varchar(20) not null default '',
    TotalIgG4Value float not null default 0,
    NeedIgG4 bit not null default 0,
    IgG4ID varchar(20) not null default '',
    IgG4Value float not null default 0,
    NeedIgE bit not null default 0,
    IgEID varchar(20) not null default '',
    IgEValue float not null default 0
);

Create Table mSickPerson (
    RecID int identity(1,1) not null,
    SickRecID varchar(16) not null default '',
    SickName varchar(40) not null default '',
    Sex varchar(10) not null default '',
    Type varchar(20) not null default ''
);
