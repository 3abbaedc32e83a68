-- XMCX 的数据库：PostgreSQL 代替原来的 Oracle，表与列按 src/ 的 SQL 所读的建立。
-- 区级数据库是把本文件载入另一个数据库。
create schema ghspcurrent;
create schema ghspfile;
create schema ghspsetting;
create schema createcard;
create schema sysinfo;

-- 项目
create table ghspcurrent.T_PrjIndex (
	PID serial primary key,
	PrjPassword varchar(12) unique,
	Flag integer default 0,
	Company varchar(200),
	Declarer varchar(50),
	DeclarerTel varchar(50),
	PrjName varchar(200),
	PrjPhaseID integer,
	PrjPhaseName varchar(100),
	Address varchar(200),
	Undertake varchar(50),
	UndertakeOffice varchar(100),
	ReceiveDate timestamp(0),
	Memos varchar(2000),
	PrjUsedDays integer,
	CurrUserID integer,
	TransactStatus integer default 0,
	CompleteStatus integer default 0,
	BePause integer default 0,
	Lamp integer
);

-- 挂起，RESUMEDATE 为空时尚未恢复
create table ghspcurrent.T_PrjPause (
	PID serial primary key,
	PrjID integer,
	PauseDate timestamp(0),
	ResumeDate timestamp(0),
	PauseIdea varchar(500)
);

-- 材料，TableName 是其文件所在 ghspfile 中的表
create table ghspcurrent.T_MATERIAL (
	PID serial primary key,
	PrjID integer,
	MaterialName varchar(100),
	TableName varchar(30)
);

create table ghspfile.T_File (
	PID serial primary key,
	PrjID integer,
	MaterialID integer,
	FileName varchar(200),
	ExtendName varchar(20),
	FileData bytea
);

-- 审批阶段的法定时限
create table ghspsetting.T_PrjPhaseInfo (
	PID serial primary key,
	NormalDays integer
);

-- CODE='DISTRICT'：VALUE 是区号，NETSERVICE 是该区的数据库
create table createcard.T_DICT (
	CODE varchar(30),
	VALUE integer,
	LOCALID varchar(30),
	NETSERVICE varchar(60)
);

-- 调休：周休日列入时上班，工作日列入时休息；HOLIDAYDATE 为 yyyyMMdd
create table sysinfo.t_Holiday (
	PID serial primary key,
	HOLIDAYDATE varchar(8)
);

create table sysinfo.T_Office (
	PID serial primary key,
	OfficeName varchar(100)
);

create table sysinfo.T_User (
	PID serial primary key,
	UserName varchar(50),
	OfficeID integer
);

-- 配置，如 Office.Window.ID：收件窗口所在科室
create table sysinfo.T_Config (
	Name varchar(100) primary key,
	Value varchar(200)
);
