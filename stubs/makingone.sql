-- Stand-in for the MakingOne database: the tables and columns that Jaltavo reads, typed as it reads
-- them, on MariaDB. No rows. Load with: mysql < stubs/makingone.sql
CREATE DATABASE IF NOT EXISTS dbo;
CREATE USER IF NOT EXISTS 'jaltavo'@'localhost' IDENTIFIED BY 'jaltavo';
GRANT ALL PRIVILEGES ON dbo.* TO 'jaltavo'@'localhost';
USE dbo;

CREATE TABLE IF NOT EXISTS flussp_addetti (
    codice_addetto VARCHAR(20) NOT NULL PRIMARY KEY,
    nome_addetto VARCHAR(100) NULL
);

CREATE TABLE IF NOT EXISTS SYS_ANASDP (
    NrOrdCli VARCHAR(20) NOT NULL,
    RagSocBP VARCHAR(100) NULL,
    U_SYS_MISURA VARCHAR(50) NULL,
    U_SYS_DIS_CL VARCHAR(50) NULL,
    U_SYS_VITE VARCHAR(50) NULL,
    U_SYS_NRDDTBP VARCHAR(20) NULL,
    U_SYS_DTDDTBP DATETIME NULL,
    BatchNum VARCHAR(50) NULL,
    U_MM1_N_COLLI INT NULL,
    TaxDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS flussp_oc_pesate (
    num_ordine_cliente DECIMAL(18,0) NOT NULL,
    progr_cassone VARCHAR(2) NOT NULL,
    cod_cassone VARCHAR(20) NULL,
    qta_totale_ordine_cliente DECIMAL(18,3) NULL,
    qta_vers_cassone DECIMAL(18,3) NULL
);
