-- Every table of the site, the Iif function of the Access SQL it runs, and the seed rows.
-- Running it again starts the database afresh.
drop schema if exists public cascade;
create schema public;

-- Access's Iif(condition, a, b).
create function iif(boolean, anycompatible, anycompatible) returns anycompatible
    language sql immutable as 'select case when $1 then $2 else $3 end';

create table Member (
    id serial primary key,
    username text not null default '',
    password text not null default '',
    passwordA text not null default '',
    passwordB text not null default '',
    userPath text not null default '',
    userFenZhi text not null default '',
    userLevel int not null default 0,
    fenZhi int not null default 0,
    tuiJianId int not null default 0,
    tuiJianRen text not null default '',
    guanLiId int not null default 0,
    guanLiRen text not null default '',
    status int not null default 0,
    agencyName text not null default '',
    setMealId int not null default 0,
    trueName text not null default '',
    cardNo text not null default '',
    kaihuBank text not null default '',
    kaihuAddress text not null default '',
    kaihuAccount text not null default '',
    mobile text not null default '',
    qq text not null default '',
    address text not null default '',
    addDate timestamp not null default now(),
    regDate timestamp not null default now(),
    jiBie int not null default 0,
    dianZiBi float8 not null default 0,
    jiangJin float8 not null default 0,
    jiangJinAll float8 not null default 0,
    tiXian float8 not null default 0,
    jieSuanDate timestamp not null default now(),
    aQu int not null default 0,
    bQu int not null default 0,
    cQu int not null default 0,
    dQu int not null default 0,
    eQu int not null default 0,
    fQu int not null default 0,
    qiShu int not null default 0,
    bankName text not null default '',
    b1 int not null default 0,
    b2 int not null default 0,
    b3 int not null default 0
);

create table jiangjin (
    id serial primary key,
    userId int not null default 0,
    userName text not null default '',
    fromId int not null default 0,
    fromName text not null default '',
    jiangjinType text not null default '',
    jinE float8 not null default 0,
    remark text not null default '',
    addDate timestamp not null default now(),
    shiJiang float8 not null default 0
);

create table MailBox (
    id serial primary key,
    sender text not null default '',
    receiver text not null default '',
    title text not null default '',
    content text not null default '',
    addDate timestamp not null default now(),
    isRead int not null default 0,
    isAll int not null default 0,
    reply text not null default '',
    replyDate timestamp not null default now()
);

create table config (
    id serial primary key,
    meiDanJinE int not null default 0,
    kouShui int not null default 0,
    tuiJianJiang text not null default '',
    zhiJieJiang text not null default '',
    jianJieJiang text not null default '',
    fanHuanJiang text not null default '',
    fenHongJiang text not null default '',
    isClose int not null default 0,
    closeContent text not null default ''
);

create table JieSuanDate (
    id serial primary key,
    jieSuanId int not null default 0,
    startDate timestamp not null default now(),
    endDate timestamp not null default now()
);

create table JieSuan (
    id serial primary key,
    jieSuanId int not null default 0,
    userId int not null default 0,
    userName text not null default '',
    cengPengJiang float8 not null default 0,
    liangPengJiang float8 not null default 0,
    baoDanJiang float8 not null default 0,
    tuiJianJiang float8 not null default 0,
    dianWeiJiang float8 not null default 0,
    zongJiang float8 not null default 0,
    kouShui float8 not null default 0,
    shiJiang float8 not null default 0
);

-- A package: its id is its number of units.
create table setMeal (
    id int primary key,
    money float8 not null default 0
);

create table huikuang (
    id serial primary key,
    userId int not null default 0,
    userName text not null default '',
    jinE float8 not null default 0,
    bankType text not null default '',
    tradeNo text not null default '',
    remark text not null default '',
    addDate timestamp not null default now(),
    status int not null default 0
);

create table Budan (
    id serial primary key,
    userId int not null default 0,
    danShu int not null default 0,
    addDate timestamp not null default now(),
    flag int not null default 0
);

create table Caiwu (
    id serial primary key,
    userId int not null default 0,
    userName text not null default '',
    money float8 not null default 0,
    yuE float8 not null default 0,
    remark text not null default '',
    addDate timestamp not null default now()
);

create table InfoSort (
    id serial primary key,
    sortName text not null default '',
    pid int not null default 0,
    moduleId int not null default 0
);

create table ModuleList (
    id serial primary key,
    moduleTableName text not null default ''
);

-- The content table of module 1: one text a section.
create table SinglePage (
    id serial primary key,
    sortId int not null default 0,
    content text not null default ''
);

create table Article (
    id serial primary key,
    sortId int not null default 0,
    title text not null default '',
    content text not null default '',
    addDate timestamp not null default now()
);

create table Webconfig (
    id serial primary key,
    webName text not null default '',
    copyright text not null default ''
);

create table Admin (
    id serial primary key,
    username text not null default '',
    password text not null default ''
);

insert into config(meiDanJinE, kouShui, tuiJianJiang, zhiJieJiang, jianJieJiang, fanHuanJiang, fenHongJiang, isClose, closeContent)
    values (580, 10, '750|1500|3000|5100', '100|200|300|400|500|600', '240|360', '80|200', '80|100', 0, '会员系统维护中，请稍后再来。');
insert into Webconfig(webName, copyright) values ('会员之家', '版权所有 会员之家');
insert into Admin(username, password) values ('admin', 'admin888');
insert into Member(username, password, passwordA, passwordB, userLevel, status, setMealId, trueName, jiBie, dianZiBi)
    values ('root', '123456', '123456', '123456', 1, 1, 35, '公司', 3, 100000);
insert into setMeal(id, money) values (1, 580), (6, 3480), (11, 6380), (21, 12180), (35, 20300);
insert into ModuleList(moduleTableName) values ('SinglePage');
insert into InfoSort(sortName, pid, moduleId) values ('关于我们', 0, 1), ('新闻中心', 0, 1), ('公司公告', 0, 1), ('行业动态', 0, 1);
insert into SinglePage(sortId, content) values (1, '我们是一家会员制公司。');
insert into Article(sortId, title, content) values (2, '网站开通', '会员网站今天开通。');
