/* Stand-in for ParserLib.dll (see README.md): evaluates an arithmetic expression of numbers,
   + - * /, parentheses and unary minus; text that doesn't parse gives 0. */
#include <ctype.h>
#include <setjmp.h>
#include <stdlib.h>

typedef struct { const char *p; jmp_buf fail; } parser;

static double expr(parser *s);

static void skip(parser *s) { while (isspace((unsigned char)*s->p)) s->p++; }

static double factor(parser *s)
{
    skip(s);
    if (*s->p == '-') { s->p++; return -factor(s); }
    if (*s->p == '+') { s->p++; return factor(s); }
    if (*s->p == '(') {
        s->p++;
        double v = expr(s);
        skip(s);
        if (*s->p++ != ')') longjmp(s->fail, 1);
        return v;
    }
    char *end;
    double v = strtod(s->p, &end);
    if (end == s->p) longjmp(s->fail, 1);
    s->p = end;
    return v;
}

static double term(parser *s)
{
    double v = factor(s);
    for (;;) {
        skip(s);
        if (*s->p == '*') { s->p++; v *= factor(s); }
        else if (*s->p == '/') { s->p++; v /= factor(s); }
        else return v;
    }
}

static double expr(parser *s)
{
    double v = term(s);
    for (;;) {
        skip(s);
        if (*s->p == '+') { s->p++; v += term(s); }
        else if (*s->p == '-') { s->p++; v -= term(s); }
        else return v;
    }
}

double ParseStr(const char *str)
{
    parser s = { str ? str : "" };
    if (setjmp(s.fail)) return 0;
    double v = expr(&s);
    skip(&s);
    return *s.p ? 0 : v;
}
